using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    /// Selector codes queued for each tool. A tool takes its codes in the order they were queued; they are handed on
    /// as they are.
    /// </summary>
    public static class App
    {
        static readonly Dictionary<int, Queue<string>> codes = new Dictionary<int, Queue<string>>();

        public static void IsiListKode(int toolId, int type, string code, string value)
        {
            if (!codes.ContainsKey(toolId)) codes[toolId] = new Queue<string>();
            codes[toolId].Enqueue(code);
        }

        /// <summary>
        /// The tool's next queued code, or "" when none is left.
        /// </summary>
        public static string ProsesCode(int toolId, string name)
        {
            return codes.TryGetValue(toolId, out var queue) && queue.Count > 0 ? queue.Dequeue() : "";
        }
    }
}
