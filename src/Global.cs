/*
 * Reports whether the device has a connected active network, and treats having no active network
 * as offline.
 */
using Android.Content;
using Android.Net;

namespace IslamicCartoon
{
    public static class Global
    {
        public static bool IsInternet(Context context)
        {
            NetworkInfo networkInfo = ((ConnectivityManager)context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            return networkInfo != null && networkInfo.IsConnected;
        }
    }
}
