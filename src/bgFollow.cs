/*
 * Parallax follow. Each LateUpdate moves this object by the main camera's movement since the last
 * frame, scaled per axis. A rate of 1 moves with the camera, and 0.5 moves half as far, e.g. a
 * 2-unit camera step moves it 1 unit.
 */
using UnityEngine;

public class bgFollow : MonoBehaviour
{
		public GameObject target;
		private Transform _transform;
		private float lasty;
		private float lastx;
		private float ydis;
		private float xdis;
		public float rateY = 1;
		public float rateX = 1;
		// Use this for initialization
		void Start ()
		{
				// The main camera replaces any target set in the inspector, and its start position
				// seeds the first delta.
				target = Camera.main.gameObject;
				_transform = gameObject.transform;
				lasty = target.transform.position.y;
				lastx = target.transform.position.x;
		}
		// Update is called once per frame
		void LateUpdate ()
		{
				ydis = target.transform.position.y - lasty;
				xdis = target.transform.position.x - lastx;
				TransX (xdis);
				TransY (ydis);
				// Stores this frame's camera position, so the next frame's delta is measured from
				// here.
				lasty = target.transform.position.y;
				lastx = target.transform.position.x;
		}
		void TransX (float dis)
		{
				_transform.position = new Vector3 (_transform.position.x + dis * rateX, _transform.position.y, _transform.position.z);
		}

		void TransY (float dis)
		{
				_transform.position = new Vector3 (_transform.position.x, _transform.position.y + dis * rateY, _transform.position.z);
		}
}
