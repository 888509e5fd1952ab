/*
 * Declares a callback that receives one result, whose type must implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api{
public interface ResultCallback<R>
  where R : Com.Google.Android.Gms.Common.Api.Result{
void onResult(R result);}
}
