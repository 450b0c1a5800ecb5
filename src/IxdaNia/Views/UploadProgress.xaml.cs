/*
 * Sends the gallery images and the user's entered info to the upload endpoint as one multipart
 * POST, advancing a progress bar through fixed steps, then replaces the app's main page with a
 * confirmation, failure or landing page. OnAppearing subscribes to connectivity changes and starts
 * Upload, and OnDisappearing unsubscribes. Upload checks the stored token first; if it is no
 * longer valid, the token is revoked and the user is logged out instead. The image list and user
 * info given to the constructor are the shared state, and the same list is handed on to the
 * failure page.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Models;
using IxdaNia.Utils;
using IxdaNia.Authentication;
using IxdaNia.Services;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Connectivity = Xamarin.Essentials.Connectivity;
using System.Net;
using IxdaNia.ViewModels;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadProgress : ContentPage
    {
        /// <summary>
        /// Images to upload; Upload overwrites each one's ImageName with the generated file name.
        /// </summary>
        ObservableCollection<GalleryImage> images;
        UserInfo userInfo;

        /// <summary>
        /// Both arguments are stored by reference, so changes made here, such as the new image
        /// names, are visible to whoever holds the same collection.
        /// </summary>
        public UploadProgress(ObservableCollection<GalleryImage> _images, UserInfo _userInfo)
        {
            BindingContext = new TokenCheckViewModel();
            InitializeComponent();
            images = _images;
            userInfo = _userInfo;
        }

        /// <summary>
        /// Every change is logged to analytics, but the alert shows only when the static
        /// Connectivity.NetworkAccess is anything other than full Internet access.
        /// </summary>
        private async void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            TrackEvent("Connectivity_ConnectivityChanged, and the network status is: " + e.NetworkAccess.ToString());
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("", Resx.AppResources.InternetChkEnableWIFI, "OK");
        }

        /// <summary>
        /// The handler is attached before Upload is awaited, so a connectivity change during the
        /// upload still raises the alert; each appearance of the page starts a new upload.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            await Upload();
        }

        /// <summary>
        /// The connectivity event is static, so the handler is removed when the page is replaced;
        /// otherwise it would keep the page alive and alert from it.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }

        /// <summary>
        /// Turns analytics on if it is off, then sends the event with no properties. Being async
        /// void, callers never wait for it, and its exceptions do not reach Upload's catch blocks.
        /// </summary>
        async void TrackEvent(string eventName)
        {
            if (!Analytics.IsEnabledAsync().Result)
                await Analytics.SetEnabledAsync(true);
            Analytics.TrackEvent(eventName, null);
        }

        /// <summary>
        /// The progress bar moves to 0.2 at the start, 0.3 after the token check, 0.4 once the body
        /// is built, 0.6 after the response and 0.8 before the confirmation page. Any exception is
        /// reported to Crashes and leads to FailedUploadPage.
        /// </summary>
        private async Task Upload()
        {
            await UploadProgressBar.ProgressTo(0.2, 200, Easing.Linear);
            TrackEvent("Upload triggered.");
            try
            {
                using HttpClient client = new HttpClient();
                // The access_token header is added before the validity check, so the same client
                // also carries it on the revoke request.
                OAuthTokenInfo oAuthTokenItem = App.Database.GetToken();
                string token = oAuthTokenItem.Token;
                client.DefaultRequestHeaders.Add("access_token", token);

                Util util = new Util();
                // On an invalid token the user is alerted, the local token is deleted, the token
                // is revoked with the client credentials, and the landing page replaces the main
                // page before the log-out URL is opened.
                if (!util.IsTokenStillValid())
                {
                    await DisplayAlert(Resx.AppResources.SessionExpiredAlert, Resx.AppResources.SessionExpiredMsg, "OK");
                    App.Database.DeleteToken();

                    var revokePostData = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("token", token),
                        new KeyValuePair<string, string>("token_type_hint", "access_token"),
                        new KeyValuePair<string, string>("client_id", OAuthAuthentication.appConstants.ClientID),
                        new KeyValuePair<string, string>("client_secret", OAuthAuthentication.appConstants.ClientSecret)
                    });

                    // The revoke response is not inspected; only an exception thrown by the
                    // request diverts control, into the catch blocks that show FailedUploadPage.
                    client.PostAsync(OAuthAuthentication.appConstants.RevokeTokenUrl, revokePostData).Wait();
                    Application.Current.MainPage = new DorreDorLandingPage();
                    Device.OpenUri(new Uri(OAuthAuthentication.appConstants.LogOutUrl));
                    return;
                }
                await UploadProgressBar.ProgressTo(0.3, 200, Easing.Linear);
                using MultipartFormDataContent multipartcontent = new MultipartFormDataContent();
                //--------------------Start Set Header information---------------------------
                var userEnterInfo = new StringContent(JsonConvert.SerializeObject(userInfo));
                // The body parts are added in this order: userEnteredInfo, documentInfo,
                // deviceInfo, then one files part per image.
                var deviceInfo = new StringContent(OAuthAuthentication.deviceInfo);
                multipartcontent.Add(userEnterInfo, "userEnteredInfo");
                List<ImageInfo> imageInfos = new List<ImageInfo>();
                // orderIdx follows the enumeration order, so three images get names ending _0.jpg,
                // _1.jpg and _2.jpg; totalSize is the sum of their OrgImage lengths, e.g. 100000 +
                // 200000 + 50000 = 350000 bytes.
                int orderIdx = 0;
                long totalSize = 0;
                foreach (GalleryImage image in images)
                {
                    ImageInfo imageInfo = new ImageInfo();
                    // The name is the EST time down to six fractional digits and the order index,
                    // so images in the same loop pass get different names even when the clock has
                    // not ticked between them. The same name is written back to the image so the
                    // file part below matches its ImageInfo entry.
                    string orgImgName = DateTimeNowMicroSecondsInEST() + "_" + orderIdx + ".jpg";
                    imageInfo.orderIndex = orderIdx;
                    imageInfo.imageName = orgImgName;
                    imageInfo.imageSizeInBytes = image.OrgImage.Length;
                    // The capture timestamp is taken at upload time for each image, not read from
                    // the image.
                    imageInfo.imageCaptureTS = DateTimeInEpoch();
                    imageInfo.mimeType = "image/jpeg";
                    imageInfo.checkSum = "";
                    image.ImageName = orgImgName;
                    orderIdx++;
                    totalSize += image.OrgImage.Length;
                    imageInfos.Add(imageInfo);
                }
                DocumentInfo documentInfo = new DocumentInfo();
                // numberOfImages equals imageInfos.Count because the loop visits each image once;
                // with no images the document reports zero images and zero bytes, no file parts
                // are added, and the request is still sent.
                documentInfo.numberOfImages = images.Count;
                documentInfo.totalDocSizeInBytes = totalSize;
                documentInfo.imageInfos = imageInfos;
                var documentInfoStringContent = new StringContent(JsonConvert.SerializeObject(documentInfo));
                multipartcontent.Add(documentInfoStringContent, "documentInfo");
                multipartcontent.Add(deviceInfo, "deviceInfo");

                //--------------------End Set Header information---------------------------
                //--------------------Start Set Payload information---------------------------
                foreach (GalleryImage image in images)
                {
                    // When ImageIds are unique this returns the current image's own bytes; if two
                    // images share an id, Single throws InvalidOperationException, which reaches
                    // the general catch and shows FailedUploadPage.
                    Byte[] OriginalImage = images.Where(x => (x.ImageId == image.ImageId) ? true : false).Single().OrgImage;
                    StreamContent orgImgScont = new StreamContent(new MemoryStream(OriginalImage));
                    // The part's file name is the ImageName set in the first loop, so each file
                    // matches its ImageInfo entry by name.
                    multipartcontent.Add(orgImgScont, "files", image.ImageName);
                }
                await UploadProgressBar.ProgressTo(0.4, 200, Easing.Linear);
                //--------------------End Set Payload information---------------------------

                string initiatedTs = DateTimeInEpoch().ToString();
                // This timestamp is taken after the body is built, so it is never earlier than the
                // per-image capture timestamps.
                client.DefaultRequestHeaders.Add("X-TX-INITIATED-TS", initiatedTs);

                // The address comes from the platform implementation registered with
                // DependencyService and is sent as the X-Forwarded-For header.
                string mob_or_fb_or_tc_ip = DependencyService.Get<IIPAddressManager>().GetIPAddress();

                client.DefaultRequestHeaders.Add("X-Forwarded-For", mob_or_fb_or_tc_ip);
                // An HttpClient timeout ends this call with a TaskCanceledException, handled by
                // the first catch block.
                using var response = await client.PostAsync(OAuthAuthentication.appConstants.UploadUrl, multipartcontent);
                await UploadProgressBar.ProgressTo(0.6, 200, Easing.Linear);

                // Check if the response is success or not
                string upload_response = string.Empty;

                // Any 2xx status counts as success; every other status sends the same images and
                // user info to FailedUploadPage.
                if (response.IsSuccessStatusCode)
                {
                    TrackEvent("Upload Success. HTTP Response Code: " + response.StatusCode);

                    var restResponse = await response.Content.ReadAsStringAsync();
                    upload_response = restResponse;
                    // If the body is not valid UploadDocResponse JSON, deserialization throws and
                    // the general catch shows FailedUploadPage although the server reported
                    // success.
                    UploadDocResponse docResponse = JsonConvert.DeserializeObject<UploadDocResponse>(upload_response);
                    await UploadProgressBar.ProgressTo(0.8, 200, Easing.Linear);
                    Application.Current.MainPage = new ConfirmationPage(userInfo, docResponse.trackingNo, docResponse.confirmationDate);
                }
                else
                {
                    TrackEvent("Upload Failed. HTTP Response Code: " + response.StatusCode);
                    Application.Current.MainPage = new FailedUploadPage(images, userInfo);
                }
            }
            catch (TaskCanceledException tce)
            {
                Crashes.TrackError(tce, new Dictionary<string, string>
                        {
                            { "Process Name:", "Upload" },
                            { "Exception:", "TaskCanceledException" }
                        });

                // Each catch block replaces the global GetErrorAttachments callback with one that
                // attaches this exception's full text, and the callback stays set after the page
                // is gone.
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] {
                        ErrorAttachmentLog.AttachmentWithText(tce.ToString(), "TaskCanceledException_error.txt")
                    };
                };
                Application.Current.MainPage = new FailedUploadPage(images, userInfo);
            }
            catch (HttpRequestException hre)
            {
                // Same reporting as above, tagged as HttpRequestException.
                Crashes.TrackError(hre, new Dictionary<string, string>
                        {
                            { "Process Name:", "Upload" },
                            { "Exception:", "HttpRequestException" }
                        });

                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] {
                            ErrorAttachmentLog.AttachmentWithText(hre.ToString(), "HttpRequestException_error.txt")
                        };
                };
                Application.Current.MainPage = new FailedUploadPage(images, userInfo);
            }
            catch (WebException we)
            {
                // Same reporting, tagged as WebException.
                Crashes.TrackError(we, new Dictionary<string, string>
                        {
                            { "Process Name:", "Upload" },
                            { "Exception:", "WebException" }
                        });

                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] {
                            ErrorAttachmentLog.AttachmentWithText(we.ToString(), "WebException_error.txt")
                        };
                };
                Application.Current.MainPage = new FailedUploadPage(images, userInfo);
            }
            catch (Exception err)
            {
                // Catches everything else, including exceptions from deserialization, the Single
                // lookup and the database calls.
                Crashes.TrackError(err, new Dictionary<string, string>
                        {
                            { "Process Name:", "Upload" },
                            { "Exception:", "Exception" }
                        });

                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] {
                            ErrorAttachmentLog.AttachmentWithText(err.ToString(), "Exception_error.txt")
                        };
                };
                Application.Current.MainPage = new FailedUploadPage(images, userInfo);
            }
        }
    }
}
