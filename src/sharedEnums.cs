/// <summary>
/// Serializable enums for array element types, axes, fade status, logo positioning and splash
/// ordering. FadeStatus is internal to the assembly.
/// </summary>
[System.Serializable]
public enum ArrayType{ Float, Int32, Bool, String, Vector2, Vector3, Quaternion, Color }

[System.Serializable]
public enum Axis{ XAxis, YAxis, ZAxis }

[System.Serializable]
internal enum FadeStatus{ Paused, FadeIn, FadeWaiting, FadeOut }

[System.Serializable]
public enum LogoPositioning{ Centered, Stretched }

[System.Serializable]
public enum SplashType{ LoadNextLevelThenFadeOut, FadeOutThenLoadNextLevel }
