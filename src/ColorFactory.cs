/*
 * Maps each ColorName to fixed RGB values held in a static table that the shown code only reads,
 * and wraps a Color as an NGUI text tag through ToolsUseful.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The RGB values behind ColorName. The quality colours and their outlines are the ones the item,
/// weapon and widget detail panels use (green 100,250,0 / 20,80,0 ... orange 255,140,0 / 100,30,0).
/// </summary>
public class ColorFactory
{
	/// <summary>
	/// Every entry has alpha 255, so every colour that comes back is fully opaque.
	/// </summary>
	static Dictionary<ColorName, Color32> _dictColor = new Dictionary<ColorName, Color32>
	{
		{ ColorName.White,						new Color32(255, 255, 255, 255) },
		{ ColorName.Black,						new Color32(0, 0, 0, 255) },
		{ ColorName.Red,						new Color32(255, 0, 0, 255) },
		{ ColorName.Blue,						new Color32(0, 0, 255, 255) },
		{ ColorName.Yellow,						new Color32(255, 235, 4, 255) },
		{ ColorName.Green,						new Color32(0, 255, 0, 255) },
		{ ColorName.Gray,						new Color32(128, 128, 128, 255) },
		{ ColorName.Magenta,					new Color32(255, 0, 255, 255) },
		{ ColorName.Yolk,						new Color32(255, 215, 90, 255) },
		{ ColorName.Brown,						new Color32(110, 50, 10, 255) },
		{ ColorName.CustomRed,					new Color32(255, 60, 40, 255) },
		{ ColorName.WhiteOutLine,				new Color32(60, 60, 60, 255) },
		{ ColorName.CustomGreen,				new Color32(100, 250, 0, 255) },
		{ ColorName.GreenOutLine,				new Color32(20, 80, 0, 255) },
		{ ColorName.CustomBlue,					new Color32(0, 160, 255, 255) },
		{ ColorName.BlueOutLine,				new Color32(0, 40, 120, 255) },
		{ ColorName.CustomPurple,				new Color32(255, 120, 255, 255) },
		{ ColorName.PurpleOutLine,				new Color32(100, 0, 100, 255) },
		{ ColorName.CustomOrange,				new Color32(255, 140, 0, 255) },
		{ ColorName.OrangeOutLine,				new Color32(100, 30, 0, 255) },
		{ ColorName.HunShiBlue,					new Color32(120, 200, 255, 255) },
		{ ColorName.PurpleButtonLabel,			new Color32(80, 20, 110, 255) },
		{ ColorName.YellowButtonLabel,			new Color32(110, 60, 0, 255) },
		{ ColorName.Yellow_Zi_LeiJiShouYi,		new Color32(255, 230, 120, 255) },
		{ ColorName.Yellow_Effect_LeiJiShouYi,	new Color32(120, 60, 0, 255) },
		{ ColorName.Blue_Zi_DengJiDaDao,		new Color32(140, 220, 255, 255) },
		{ ColorName.Blue_Effect_DengJiDaDao,	new Color32(0, 50, 110, 255) },
		{ ColorName.Blue_Sky,					new Color32(90, 190, 255, 255) },
	};

	/// <summary>
	/// White for ColorName.None.
	/// </summary>
	public static Color GetColor(ColorName eName)
	{
		Color32 c;
		if (_dictColor.TryGetValue(eName, out c))
		{
			// Color32 converts implicitly to Color by dividing each byte by 255, so CustomOrange
			// (255,140,0) comes out as about (1, 0.549, 0, 1).
			return c;
		}
		// Any name without an entry falls back to opaque white, not just None, so a missing entry
		// shows up as white text instead of an error.
		return Color.white;
	}

	/// <summary>
	/// The colour as an NGUI text tag, "[rrggbb]", for coloured names inside a message.
	/// </summary>
	public static string GetColorXCode(Color color)
	{
		// Nothing closes the tag here, so in NGUI the text after it keeps this colour until the
		// caller ends it.
		return "[" + ToolsUseful.TranslateColorToCode(color) + "]";
	}
}
