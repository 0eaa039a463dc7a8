using System;
using System.IO;
using Newtonsoft.Json;

namespace Obsalin
{
    /// <summary>
    /// Settings of type T, read once from the JSON file T.json beside the program when there is one.
    /// </summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        static T current;

        public static T Current
        {
            get
            {
                if (current == null)
                {
                    var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, typeof(T).Name + ".json");
                    current = File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : new T();
                }
                return current;
            }
        }
    }

    /// <summary>
    /// The texts the tool shows.
    /// </summary>
    public class CT : BaseConfig<CT>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Starting { get; set; } = "Starting";
        public string SelectListBeforeStart { get; set; } = "Select a list to save into before starting.";
        public string LimitResults { get; set; } = "No more results to collect.";
    }

    /// <summary>
    /// The tool's settings: the file its session is saved under (beside the program unless the path is full) and the
    /// listing address it opens.
    /// </summary>
    public class CFG : BaseConfig<CFG>
    {
        public string Filename { get; set; } = "TunisiapromoCom.json";
        public string ListingUrl { get; set; } = "https://www.tunisiapromo.com/";
    }
}
