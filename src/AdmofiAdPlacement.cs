using UnityEngine;
#if NETFX_CORE
using Windows.UI.Core;
#endif

	#region Custom Inspector
	public enum AdmofiAdPlacement
	{
		TopLeft = 0,
		TopCenter = 1,
		TopRight = 2,
		Centered = 3,
		BottomLeft = 4,
		BottomCenter = 5,
		BottomRight = 6
	}
	#endregion
