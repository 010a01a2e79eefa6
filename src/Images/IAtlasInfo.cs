/*
 * Describes a named atlas with its sprites, and a factory producing one.
 */
using System.Collections.Generic;

namespace WelbeVel.Data.Images
{
	public interface IAtlasInfo
	{
        string AtlasName { get; }
		List<ISpriteInfo> SpriteInfos { get; }
	}

	public interface IAtlasInfoFactory
	{
		IAtlasInfo GetAtlasInfo();
	}
}
