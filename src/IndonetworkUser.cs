using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Obsalin
{
public class IndonetworkUser
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IndonetworkUserData _data;

	public IndonetworkUserData data
	{
		get => _data;
		set => _data = value;
	}

	public IndonetworkUser()
	{
	}
}
}
