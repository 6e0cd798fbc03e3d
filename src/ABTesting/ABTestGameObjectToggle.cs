/*
 * Unity component that, on Awake, turns on the GameObjects of exactly one ToggleInfo entry and
 * turns off those of every other entry. Entry 0 is used unless the active A/B test matches
 * abTestName, in which case the entry whose AbGroup equals the current group name is chosen.
 */
using System;
using System.Linq;
using UnityEngine;

namespace ABTesting
{
    internal class ABTestGameObjectToggle : MonoBehaviour
    {
        public string abTestName;
        public ToggleInfo[] toggleInfos;

        private void Awake()
        {
            int activeIndex = 0;
            if (ActiveABTest.GetTestName() == abTestName)
            {
                string groupName = ActiveABTest.GetGroupName();
                // First throws InvalidOperationException when no entry has that group name.
                activeIndex = Array.IndexOf(toggleInfos, toggleInfos.First(info => info.AbGroup == groupName));
            }

            for (int i = 0; i < toggleInfos.Length; i++)
            {
                bool isActive = i == activeIndex;
                foreach (GameObject target in toggleInfos[i].TargetGameObjects)
                {
                    target.SetActive(isActive);
                }
            }
        }

        [Serializable]
        internal struct ToggleInfo
        {
            public GameObject[] TargetGameObjects;
            public string AbGroup;
        }
    }
}
