// Stand-in for the skin library (CSkin.dll), namespace CCWin.SkinClass: the enums the client sets.
namespace CCWin.SkinClass
{
    public enum ControlState { Normal, Hover, Pressed, Focused }

    public enum RoundStyle { None, All, Left, Right, Top, Bottom, BottomLeft, BottomRight }
}
