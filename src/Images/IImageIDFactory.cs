/*
 * Declares a factory that produces a sprite's atlas-and-name location.
 */
namespace WelbeVel.Data.Images
{
	public interface IImageIDFactory
	{
		ISpriteLocation GetSpriteLocation();
	}
}
