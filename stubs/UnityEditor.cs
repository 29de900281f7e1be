// Stand-in for the Unity editor: menu items are methods registered under a path, run by path.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEditor
{
    public class MenuItem : Attribute
    {
        public readonly string menuItem;
        public MenuItem(string itemName) => menuItem = itemName;
    }

    public static class EditorApplication
    {
        public static bool ExecuteMenuItem(string menuItemPath)
        {
            var method = typeof(MenuItem).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .FirstOrDefault(m => m.GetCustomAttribute<MenuItem>()?.menuItem == menuItemPath);
            method?.Invoke(null, null);
            return method != null;
        }
    }
}
