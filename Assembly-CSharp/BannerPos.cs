/// <summary>
/// Two banner placements, top or bottom, with explicit values 0 and 1.
/// </summary>
public enum BannerPos
{

    Top = 0,

    Bottom = 1
}
