namespace Assets.Script.Common
{
    public class GameConst
    {
        private static GameConst instance;
        /// <summary>
        /// The store's product id of the map.
        /// </summary>
        public string mapProdutId = "unlock_map";

        public static GameConst GetInstance()
        {
            if (instance == null)
            {
                instance = new GameConst();
            }
            return instance;
        }
    }
}
