/// <summary>
/// Static, process-wide menu style, Tablet until code assigns another.
/// </summary>
public static class Settings {
	public static MenuUI.MenuStyle menuStyle = MenuUI.MenuStyle.Tablet;
}
