/*
 * Declares a result type whose implementers report a Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api{
public interface Result{
Status getStatus();}
}
