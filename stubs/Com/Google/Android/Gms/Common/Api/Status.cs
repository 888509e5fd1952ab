// Stand-in for Google Play services' Status type, which Result names; nothing here uses it.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}
}
