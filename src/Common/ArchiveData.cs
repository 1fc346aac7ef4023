using UnityEngine;

namespace Assets.Script.Common
{
    /// <summary>
    /// The player's saved data.
    /// </summary>
    public class ArchiveData
    {
        private static ArchiveData instance;

        public static ArchiveData GetInstance()
        {
            if (instance == null)
            {
                instance = new ArchiveData();
            }
            return instance;
        }

        /// <summary>
        /// 1 once the player has paid; AdIronSourcesManager.ShowInterstitial then shows no interstitial.
        /// </summary>
        public void SetIsCostMoney(int value)
        {
            PlayerPrefs.SetInt("IsCostMoney", value);
        }
    }
}
