/// <summary>
/// The game's own label: an NGUI label drawn from the game's fonts.
/// </summary>
public class XmlLabel : UILabel
{
}

/// <summary>
/// The game's own sprite: an NGUI sprite drawn from the game's atlases.
/// </summary>
public class XmlSprite : UISprite
{
}
