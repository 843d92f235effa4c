/*
 * Static camera size, movement bounds and camera limits; the derived values are computed once,
 * from cameraZoom's initial value, when the class is first used.
 */
using UnityEngine;

public class ConfigGameplayer {
	

	/// <summary>
	/// Nếu màn hình large phần đã khuếch đại
	/// </summary>
	public static float cameraZoom = 1;
	
	/// <summary>
	/// Static initializers run in order, so cameraZoom is already set: 1 gives 1280 by 720, 1.5
	/// gives 640 by 360.
	/// </summary>
	public static float wCamera = 1280*(2-cameraZoom);
	public static float hCamera = 720*(2-cameraZoom);


	public static float endMoveBot = 0 + 65 + 65;
	public static float endMoveTop = 380;
	public static float endMoveRight = 7840;
	public static float endMoveLeft = 0;
	public static float haflHeightAttack = 20f;
	
	public static float xMaxCamera = 6560*cameraZoom;
	public static float yMaxCamera = 380*cameraZoom;
	public static float xMinCamera = 0;
	public static float yMinCamera = 10f*cameraZoom;
}
