using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Obsalin
{
public class AppSettings
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string phoneFormat;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string filterPhoneInitial;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string username;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string password;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isSaveOnlyHasPhone;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalListMin;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalListMax;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalNextPageMin;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalNextPageMax;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalDetailMin;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int intervalDetailMax;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string filterUrls;

	public string PhoneFormat
	{
		get => phoneFormat;
		set => phoneFormat = value;
	}

	public string FilterPhoneInitial
	{
		get => filterPhoneInitial;
		set => filterPhoneInitial = value;
	}

	public string Username
	{
		get => username;
		set => username = value;
	}

	public string Password
	{
		get => password;
		set => password = value;
	}

	public bool IsSaveOnlyHasPhone
	{
		get => isSaveOnlyHasPhone;
		set => isSaveOnlyHasPhone = value;
	}

	public int IntervalListMin
	{
		get => intervalListMin;
		set => intervalListMin = value;
	}

	public int IntervalListMax
	{
		get => intervalListMax;
		set => intervalListMax = value;
	}

	public int IntervalNextPageMin
	{
		get => intervalNextPageMin;
		set => intervalNextPageMin = value;
	}

	public int IntervalNextPageMax
	{
		get => intervalNextPageMax;
		set => intervalNextPageMax = value;
	}

	public int IntervalDetailMin
	{
		get => intervalDetailMin;
		set => intervalDetailMin = value;
	}

	public int IntervalDetailMax
	{
		get => intervalDetailMax;
		set => intervalDetailMax = value;
	}

	public string FilterUrls
	{
		get => filterUrls;
		set => filterUrls = value;
	}

	public AppSettings()
	{
		PhoneFormat = Module1.SERT("", 751608101);
		FilterPhoneInitial = Module1.SERT("", 1404345474);
		Username = "";
		Password = "";
		IsSaveOnlyHasPhone = false;
		IntervalListMin = 1;
		IntervalListMax = 5;
		IntervalNextPageMin = 1;
		IntervalNextPageMax = 5;
		IntervalDetailMin = 1;
		IntervalDetailMax = 5;
		FilterUrls = Module1.SERT("", 1210277420);
	}
}
}
