/*
 * Sliced sprite component whose type property always reads as Tiled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Tiled sprite doesn't care about the type.
	/// </summary>

	override public Type type { get { return Type.Tiled; } }
}
