/*
 * Names a sprite and its atlas; both names can be reset through setters.
 */
namespace WelbeVel.Data.Images
{
	public interface ISpriteLocation
	{
        string AtlasName { get; }
        string SpriteName { get; }
        void SetAtlasName(string atlasName);
        void SetSpriteName(string spriteName);
	}
}
