using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public class RandomGenerator
    {
        static readonly Random random = new Random();

        /// <summary>
        /// A whole number from min to max, both included.
        /// </summary>
        public int RandomNumber(int min, int max)
        {
            return random.Next(min, max + 1);
        }
    }

    public static class TreeviewHelper
    {
        /// <summary>
        /// Every node of the collection, children included.
        /// </summary>
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n.Nodes)));
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }
    }

    /// <summary>
    /// The program's main window; only this member of it is part of the tool.
    /// </summary>
    public partial class FrmMenu
    {
        /// <summary>
        /// Shows the value on the account control.
        /// </summary>
        public static void Account(Control account, string value)
        {
            account.Text = value;
        }
    }
}
