using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Obsalin.Service;
using Obsalin.TunisiapromoCom.Properties;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using Mapster;

namespace Obsalin
{
	public class RequestPost
    {
		public string url { get; set; }

		public string id { get; set; }

		public string text { get; set; }
		public string type { get; set; }
	}

	public class DataList
    {
		public string Name { get; set; }

		public string Url { get; set; }

		public string Location { get; set; }
	}

    namespace TunisiapromoCom.Properties
    {
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
		internal class Resources
		{
			private static System.Resources.ResourceManager resourceMan;
			private static System.Globalization.CultureInfo resourceCulture;
			[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
			internal Resources()
			{
			}
			/// <summary>
			///   Returns the cached ResourceManager instance used by this class.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			internal static System.Resources.ResourceManager ResourceManager
			{
				get
				{
					if ((resourceMan == null))
					{
						string baseName = global::Module1.SERT("ಀಡಬಡಶೠಚ\u0CBBಠಧಽಧಯಾ಼ಡಣಡ\u0C8Dಡಣೠಞ಼ಡಾಫ಼\u0CBAಧಫಽೠಜಫಽಡ\u0CBB಼ಭಫಽ", 1596656846);
						System.Resources.ResourceManager t = new global::System.Resources.ResourceManager(baseName, typeof(Obsalin.TunisiapromoCom.Properties.Resources).Assembly);
						resourceMan = t;
					}
					return resourceMan;
				}
			}
			/// <summary>
			///   Overrides the current thread's CurrentUICulture property for all
			///   resource lookups using this strongly typed resource class.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			internal static global::System.Globalization.CultureInfo Culture
			{
				get
				{
					return resourceCulture;
				}
				set
				{
					resourceCulture = value;
				}
			}
		}
	}
}

class am : Attribute
{
	public am(string e)
	{

	}
}
