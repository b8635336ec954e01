/*
 * Exposes one SceneManager object, reached through GetInstance, that loads scenes by name and
 * collects IGProperty objects in a static list.
 */
using System.Collections.Generic;
using Assets.Scripts.BaseController;
using UnityEngine;

namespace Assets.Scripts.OO
{
    public class SceneManager : ISceneManager
    {
        private SceneManager()
        {
            
        }

        private static readonly SceneManager Instance = new SceneManager();

        private static List<IGProperty> _listComponents;

        /// <summary>
        /// The constructor and Instance are both private, so every caller passes through here,
        /// which guarantees the list exists before AddProperty runs.
        /// </summary>
        public static SceneManager GetInstance()
        {
            if (_listComponents == null)
            {
               _listComponents = new List<IGProperty>();
            }

            return Instance;
        }

        public void ChangeScene(string sceneName)
        {

            if (sceneName != null)
                Application.LoadLevel(sceneName);
        }

        public void GameOver()
        {
            
        }

        public void AddProperty(IGProperty property)
        {
            _listComponents.Add(property);
        }

    }
}
