using System;

namespace WelbeVel.Data.UnityCommon
{
    /// <summary>
    /// Carries the converted file path that DataManager.OnResult takes as its new path.
    /// </summary>
    public class ResultArgs : EventArgs
    {
        public string Result { get; set; }
    }
}
