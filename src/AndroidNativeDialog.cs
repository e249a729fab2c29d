/*
 * Two enums: Android dialog theme codes 0 to 4, and dialog result codes 0 to 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum MNAndroidDialogTheme{
	ThemeDeviceDefaultDark = 0,
	ThemeDeviceDefaultLight = 1,
	ThemeHoloDark = 2,
	ThemeHoloLight = 3,
	ThemeTraditional = 4,
}

public enum MNDialogResult{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
