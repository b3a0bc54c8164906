/*
 * Groups configuration settings so that their label areas can share one common minimum size.
 * Settings are collected with AddMember or AddMembers. AutoSizeText should run after all members
 * are added, because it only changes the settings held at the moment it is called.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AEDManager
{
    public class UIConfigSettingGroup
    {
        private List<UIConfigSetting> members;

        public UIConfigSettingGroup()
        {
            members = new List<UIConfigSetting>();
        }

        public void AddMember(UIConfigSetting member)
        {
            members.Add(member);
        }

        public void AddMembers(params UIConfigSetting[] members)
        {
            this.members.AddRange(members);
        }

        /// <summary>
        /// Takes the whole Size of the widest label, height included. For example, widths of 80,
        /// 120 and 100 give every member the 120-wide size. On a tie the first widest member wins,
        /// and an empty group changes nothing.
        /// </summary>
        public void AutoSizeText()
        {
            // first determine the largest display text size
            Size maxSize = new Size(0, 0);
            foreach (UIConfigSetting setting in members)
            {
                if (setting.DisplayTextSize.Width > maxSize.Width)
                {
                    maxSize = setting.DisplayTextSize;
                }
            }

            // then set all of the member's minimum display text size to that width
            foreach (UIConfigSetting setting in members)
            {
                setting.MinimumDisplayTextSize = maxSize;
            }
        }
    }
}
