using System.Collections.Generic;


namespace ObmeLin
{
    public static class DataConfig
    {
        #region fields
        /// <summary>
        /// The scene name to load for each SceneName.
        /// </summary>
        public static readonly Dictionary<SceneName, string> HASH_ID_SCENE = new Dictionary<SceneName, string>
        {
            { SceneName.LOBBY_SCENE, "00 MainMenu" },
            { SceneName.BUILD_UP_SCENE, "BUILD_UP_SCENE" },
        };
        #endregion
    }
}
