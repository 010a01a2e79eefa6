/*
 * Stores sprite locations by string key, adding a keyed Add overload.
 */
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
	public interface IImageIDRepository : IRepository<ISpriteLocation,string>
	{
		void Add(string key,ISpriteLocation objectToAdd);
	}
}
