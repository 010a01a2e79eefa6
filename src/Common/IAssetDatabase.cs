/*
 * Declares two parameterless calls for saving and refreshing assets.
 */
namespace WelbeVel.Data.Common
{
	public interface IAssetDatabase
	{
		void SaveAssets();
		void Refresh();
	}
}
