// Stand-in for the Windows API Code Pack's taskbar jump list, which no registry here serves, for
// a host (the Windows taskbar) that isn't here. Only the members that MeRcon calls; Refresh
// prints the list to standard output so it can be seen.
using System;
using System.Collections.Generic;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public struct IconReference
    {
        private string path;
        private int index;

        public IconReference(string path, int index)
        {
            this.path = path;
            this.index = index;
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static TaskbarManager instance = new TaskbarManager();
        private string applicationId;

        public static bool IsPlatformSupported
        {
            // Always true in this stub, whereas the Code Pack checks that the running Windows
            // version supports taskbar jump lists.
            get { return true; }
        }

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public string ApplicationId
        {
            get { return this.applicationId; }
            set { this.applicationId = value; }
        }
    }

    public class JumpList
    {
        private List<JumpListCustomCategory> categories = new List<JumpListCustomCategory>();

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void AddCustomCategories(params JumpListCustomCategory[] customCategories)
        {
            this.categories.AddRange(customCategories);
        }

        public void Refresh()
        {
            foreach (JumpListCustomCategory category in this.categories)
            {
                Console.WriteLine(category.Name);
                foreach (JumpListLink link in category.Links)
                    Console.WriteLine("    " + link.Title + " " + link.Arguments);
            }
        }
    }

    public class JumpListCustomCategory
    {
        private string name;
        private List<JumpListLink> links = new List<JumpListLink>();

        public JumpListCustomCategory(string categoryName)
        {
            this.name = categoryName;
        }

        public string Name
        {
            get { return this.name; }
        }

        public List<JumpListLink> Links
        {
            get { return this.links; }
        }

        public void AddJumpListItems(params JumpListLink[] items)
        {
            this.links.AddRange(items);
        }
    }

    public class JumpListLink
    {
        private string title;
        private string arguments;
        private IconReference iconReference;

        /// <summary>
        /// The path is ignored here, unlike the Code Pack, which keeps it as the link's target.
        /// </summary>
        public JumpListLink(string pathValue, string titleValue)
        {
            this.title = titleValue;
        }

        public string Title
        {
            get { return this.title; }
        }

        public string Arguments
        {
            get { return this.arguments; }
            set { this.arguments = value; }
        }

        public IconReference IconReference
        {
            get { return this.iconReference; }
            set { this.iconReference = value; }
        }
    }
}
