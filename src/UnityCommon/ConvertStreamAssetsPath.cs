using System;

namespace WelbeVel.Data.UnityCommon
{
    /// <summary>
    /// Converts a file path to one under StreamingAssets. DataManager holds one and disposes it;
    /// it holds nothing to release yet.
    /// </summary>
    public class ConvertStreamAssetsPath : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
