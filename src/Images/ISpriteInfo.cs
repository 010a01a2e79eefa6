/*
 * Describes a sprite with its source object and name, plus a producing factory.
 */
using UnityEngine;

namespace WelbeVel.Data.Images
{
	public interface ISpriteInfo
	{
		Object Source { get; }
		Sprite TargetSprite { get; }
        string SpriteName { get; }
	}

	public interface ISpriteInfoFactory
	{
		ISpriteInfo GetSpriteInfo();
	}
}
