/// <summary>
/// Names two kinds of level editor change: layout and parameter.
/// </summary>
public enum LevelEditorType
{
	LayoutChanged, ParameterChanged
}
