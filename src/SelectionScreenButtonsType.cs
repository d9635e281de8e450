/// <summary>
/// Lists selection screen button layouts: simple, scrollable, three extras, custom index.
/// </summary>
public enum SelectionScreenButtonsType
{
    SimpleButtons,
    ScrollableButtons,
    ExtraOption1,
    ExtraOption2,
    ExtraOption3,
    CustomIndex
}
