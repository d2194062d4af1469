using Android.App;
using Android.Content;
using Android.OS;

namespace SolviVik
{
    /// <summary>
    /// The launcher: LoginActivity is not exported, so this activity starts it and closes.
    /// </summary>
    [Activity(Label = "SolviVik", MainLauncher = true, Exported = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(this, typeof(LoginActivity)));
            Finish();
        }
    }
}
