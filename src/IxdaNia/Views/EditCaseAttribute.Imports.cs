using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Models;
using IxdaNia.Services;
using Plugin.Connectivity;
using Xamarin.Essentials;
using IxdaNia.Auth;
using System.Net.Http;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCaseAttribute : ContentPage
    {

    }
}
