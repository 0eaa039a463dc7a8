using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Obsalin.Service
{
    /// <summary>
    /// A list the user can pick, with the leads saved into it.
    /// </summary>
    public class LeadList
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<Lead> Leads { get; set; } = new List<Lead>();
    }

    /// <summary>
    /// The lists and their leads, kept in one JSON data file that ships with the program.
    /// </summary>
    public static class ListService
    {
        public static string DataFile { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lists.json");

        public static List<LeadList> GetLists()
        {
            return JsonConvert.DeserializeObject<List<LeadList>>(File.ReadAllText(DataFile));
        }

        /// <summary>
        /// Saves each lead into every list the session picked: a new ext id is inserted, a known one that changed is
        /// updated and an unchanged one ignored, each counted in the session.
        /// </summary>
        public static void SaveLeads(List<Lead> leads, AppSession session)
        {
            var lists = GetLists();
            foreach (var list in lists.Where(l => session.ListIds.Contains(l.Id)))
            {
                foreach (var lead in leads)
                {
                    var known = list.Leads.FindIndex(l => l.ExtId == lead.ExtId);
                    if (known < 0)
                    {
                        list.Leads.Add(lead);
                        session.JmlInsert++;
                    }
                    else if (JsonConvert.SerializeObject(list.Leads[known]) != JsonConvert.SerializeObject(lead))
                    {
                        list.Leads[known] = lead;
                        session.JmlUpdate++;
                    }
                    else
                    {
                        session.JmlIgnored++;
                    }
                }
            }
            File.WriteAllText(DataFile, JsonConvert.SerializeObject(lists, Formatting.Indented));
        }
    }
}
