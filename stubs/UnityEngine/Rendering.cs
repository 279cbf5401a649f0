// Stands in for the Unity engine's rendering: cameras, renderers, materials, textures, GUI and Gizmos (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	// Maps between world, viewport and screen with a plain orthographic or perspective projection along the camera's forward.
	public class Camera : Behaviour
	{
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public float depth { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		Matrix4x4? _projection;
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (_projection.HasValue) return _projection.Value;
				float h = orthographicSize;
				return orthographic ? Matrix4x4.Ortho(-h * aspect, h * aspect, -h, h, nearClipPlane, farClipPlane)
					: Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
			set { _projection = value; }
		}
		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.gameObjects)
					if (go._lc && go.tag == "MainCamera" && go.Find(typeof(Camera)) is Camera c && c.enabled) return c;
				return null;
			}
		}

		// half extents of the view at the given distance along forward
		void Half(float dist, out float hw, out float hh)
		{
			hh = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * dist;
			hw = hh * aspect;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Half(l.z, out float hw, out float hh);
			if (hw == 0 || hh == 0) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3(l.x / hw * 0.5f + 0.5f, l.y / hh * 0.5f + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Half(v.z, out float hw, out float hh);
			Vector3 l = new Vector3((v.x - 0.5f) * 2 * hw, (v.y - 0.5f) * 2 * hh, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			Rect r = rect;
			return new Vector3((r.x + v.x * r.width) * Screen.width, (r.y + v.y * r.height) * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Rect r = rect;
			return ViewportToWorldPoint(new Vector3((s.x / Screen.width - r.x) / r.width, (s.y / Screen.height - r.y) / r.height, s.z));
		}
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D() { }
	}
	public class RenderTexture : Texture
	{
		/// <summary>
		/// This stub does not keep the depth argument, while Unity stores it as the depth buffer
		/// bits of the texture.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		internal RenderTexture() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with the given name, even for an unknown name, where Unity
		/// returns null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	// Keeps every value set on it; a blank material has the usual colour and texture properties.
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; props = new Dictionary<string, object>(source.props); }
		internal Material() { }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		/// <summary>
		/// _Color, _MainTex and _TintColor count as present whatever the shader is. In Unity the
		/// answer depends on the shader's properties.
		/// </summary>
		public bool HasProperty(string name) { return props.ContainsKey(name) || name == "_Color" || name == "_MainTex" || name == "_TintColor"; }
		public void SetColor(string name, Color c) { props[name] = c; }
		public Color GetColor(string name) { return props.TryGetValue(name, out object v) && v is Color c ? c : Color.white; }
		public void SetFloat(string name, float f) { props[name] = f; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) && v is float f ? f : 0; }
		public void SetTexture(string name, Texture t) { props[name] = t; }
		public Texture GetTexture(string name) { return props.TryGetValue(name, out object v) ? v as Texture : null; }
		public void SetTextureOffset(string name, Vector2 offset) { props[name + "_ST_Offset"] = offset; }
		public Vector2 GetTextureOffset(string name) { return props.TryGetValue(name + "_ST_Offset", out object v) && v is Vector2 o ? o : Vector2.zero; }
	}

	public class Renderer : Component
	{
		Material _material, _shared = new Material { name = "Default-Material" };
		public bool enabled { get; set; } = true;
		// like the engine, the first access to material gives this renderer its own copy of the shared one
		public Material material
		{
			get
			{
				if (_material == null) { _material = _shared != null ? new Material(_shared) : new Material(); _material.name = (_shared?.name ?? "Default-Material") + " (Instance)"; }
				return _material;
			}
			set { _material = value; }
		}
		public Material sharedMaterial { get { return _material ?? _shared; } set { _shared = value; _material = null; } }
	}
	public class SkinnedMeshRenderer : Renderer { }

	public static class Graphics
	{
		/// <summary>
		/// Draws nothing and leaves dest as it was, where Unity copies source into it.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// Always false, so code behind a GUI button never runs here. Unity returns true on the
		/// frame the button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static string TextField(Rect position, string text) { return text; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
