/*
 * Loads the signed-in user's upload history for binding. The constructor reads the stored token
 * and starts GetUserUploadHistory. That method calls the history URL from the stored app
 * constants, sending the token in an access_token header. It parses the JSON reply into a DataSet
 * and appends one SubmissionHistoryInfo for each row of its "userHistory" table, mapping category
 * codes to localized names through DocCategoryList. NoHistory becomes true when the table is empty
 * or any step throws. Exceptions go to App Center Crashes, and HTTP outcomes go to Analytics.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using IxdaNia.Authentication;
using IxdaNia.Models;
using IxdaNia.Resx;
using IxdaNia.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace IxdaNia.ViewModels
{
    public class SubmissionHistoryViewModel : TokenCheckViewModel
    {
		/// <summary>
		/// Created up front, so rows can be appended to this same instance without ever setting the
		/// property.
		/// </summary>
		private ObservableCollection<SubmissionHistoryInfo> _subHistoryList = new ObservableCollection<SubmissionHistoryInfo>();
		public ObservableCollection<SubmissionHistoryInfo> SubHistoryList
		{
			get { return _subHistoryList; }
			set 
			{
				if (Equals(_subHistoryList, value))
				{
					return;
				}
				_subHistoryList = value;
				OnPropertyChanged("SubHistoryList");
			}
		}

		/// <summary>
		/// Nothing in this class resets it to false once set.
		/// </summary>
		private bool _noHistory = false;

        public bool NoHistory
        {
            get { return _noHistory; }
            set 
			{
                if (_noHistory == value)
				{
                    return;
				}
                _noHistory = value;
                OnPropertyChanged("NoHistory");
            }
        }

		/// <summary>
		/// Fixed lookup for codes "01" to "10"; names are read from AppResources when the view
		/// model is built.
		/// </summary>
		private ObservableCollection<DocumentCategory> _docCategoryList = new ObservableCollection<DocumentCategory>()
		{
			new DocumentCategory() { Code = "01", CategoryName = AppResources.DocCategory01 },
			new DocumentCategory() { Code = "02", CategoryName = AppResources.DocCategory02  },
			new DocumentCategory() { Code = "03", CategoryName = AppResources.DocCategory03  },
			new DocumentCategory() { Code = "04", CategoryName = AppResources.DocCategory04  },
			new DocumentCategory() { Code = "05", CategoryName = AppResources.DocCategory05  },
			new DocumentCategory() { Code = "06", CategoryName = AppResources.DocCategory06  },
			new DocumentCategory() { Code = "07", CategoryName = AppResources.DocCategory07  },
			new DocumentCategory() { Code = "08", CategoryName = AppResources.DocCategory08  },
			new DocumentCategory() { Code = "09", CategoryName = AppResources.DocCategory09  },
			new DocumentCategory() { Code = "10", CategoryName = AppResources.DocCategory10  },
		};

		public ObservableCollection<DocumentCategory> DocCategoryList
		{
			get { return _docCategoryList; }
			set
			{
				if (Equals(_docCategoryList, value))
				{
					return;
				}
				_docCategoryList = value;
				OnPropertyChanged("DocCategoryList");
			}
		}

		/// <summary>
		/// base() runs first, so TokenCheckViewModel's session check starts before the history
		/// request.
		/// </summary>
		public SubmissionHistoryViewModel() : base()
		{
			OAuthTokenInfo tokenInfo = App.Database.GetToken();
			string token = tokenInfo.Token;
			GetUserUploadHistory(token);
		}

		public async Task GetUserUploadHistory(string token)
		{
			using var client = new HttpClient();
			string endPoint = string.Empty;
			string responseContent = string.Empty;

			try
			{
				AppConstants appConstants = App.Database.GetAppConstants();
				endPoint = appConstants.UserUploadHistoryUrl;

				// The token goes in a custom "access_token" header rather than an Authorization
				// header.
				client.DefaultRequestHeaders.Add("access_token", token);
				client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

				// Awaited, so the constructor returns at once and the list fills once the request
				// has finished.
				using var responseMessage = await client.GetAsync(endPoint);
				// A non-success status only logs an Analytics event and returns; SubHistoryList
				// and NoHistory stay as they were.
				if (!responseMessage.IsSuccessStatusCode)
				{
					var eventStatus = "GetUserUploadHistory Failed. HTTP Response Code: " + responseMessage.StatusCode;
					TrackEvent(eventStatus);
					return;
				}
				else
				{
					var eventStatus = "GetUserUploadHistory API call Successful. HTTP Response Code: " + responseMessage.StatusCode;
					TrackEvent(eventStatus);
				}

				responseContent = await responseMessage.Content.ReadAsStringAsync();
				// Json.NET's DataSet converter reads each top-level property as a table of row
				// objects, for example {"userHistory":[{"appTrackingNumber":...}]}; a reply
				// without that table leaves dt null, and the next line's exception lands in the
				// general catch.
				DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(responseContent);
				DataTable dt = dataSet.Tables["userHistory"];

				Util util = new Util();
				// An empty table sets NoHistory, and the loop below then adds nothing.
				if (dt.Rows.Count == 0)
				{
					NoHistory = true;
				}

				foreach (DataRow dr in dt.Rows)
				{
					// Each column is read with ToString; docCategory is mapped to its display name
					// and submissionDate goes through util.ConvertDateEST.
					SubmissionHistoryInfo shi = new SubmissionHistoryInfo
					{
						TrackingNumber = dr["appTrackingNumber"].ToString(),
						District = dr["districtName"].ToString(),
						DocCategory = GetDocCategoryDesc(dr["docCategory"].ToString()),
						UploadedDT = util.ConvertDateEST(dr["submissionDate"].ToString())
					};

					SubHistoryList.Add(shi);
				}
			}
			catch (TaskCanceledException tce)
			{
				// Each catch reports the error with a process name and exception type, and sets
				// NoHistory. It also replaces the static Crashes.GetErrorAttachments hook with one
				// that attaches this exception's text, and that hook stays in place for later
				// reports. The specific types come before Exception, because C# rejects a catch
				// placed after a more general one.
				Crashes.TrackError(tce, new Dictionary<string, string>() { { "Process Name:", "GetUserUploadHistory" }, { "Exception:", "TaskCanceledException" } });
				Crashes.GetErrorAttachments = (report) =>
				{
					return new[]
					{
						 ErrorAttachmentLog.AttachmentWithText(tce.ToString(), "TaskCanceledException_error.txt"),
					};
				};
				NoHistory = true;
			}
			catch (HttpRequestException hre)
			{
				Crashes.TrackError(hre, new Dictionary<string, string>() { { "Process Name:", "GetUserUploadHistory" }, { "Exception:", "HttpRequestException" } });
				Crashes.GetErrorAttachments = (report) =>
				{
					return new[]
					{
						 ErrorAttachmentLog.AttachmentWithText(hre.ToString(), "HttpRequestException_error.txt"),
					};
				};
				NoHistory = true;
			}
			catch (System.Net.WebException we)
			{
				Crashes.TrackError(we, new Dictionary<string, string>() { { "Process Name:", "GetUserUploadHistory" }, { "Exception:", "WebException" } });
				Crashes.GetErrorAttachments = (report) =>
				{
					return new[]
					{
						 ErrorAttachmentLog.AttachmentWithText(we.ToString(), "WebException_error.txt"),
					};
				};
				NoHistory = true;
			}
			catch (Exception err)
			{
				Crashes.TrackError(err, new Dictionary<string, string>() { { "Process Name:", "GetUserUploadHistory" }, { "Exception:", "Exception" } });
				Crashes.GetErrorAttachments = (report) =>
				{
					return new[]
					{
						 ErrorAttachmentLog.AttachmentWithText(err.ToString(), "Exception_error.txt"),
					};
				};
				NoHistory = true;
			}
		}

		public string GetDocCategoryDesc(string DocCategoryCode)
		{
			// Single throws for an unknown or duplicated code; inside the row loop that goes to
			// the general catch, so NoHistory becomes true while rows already added stay in the
			// list.
			var result = DocCategoryList.Single(c => c.Code.Equals(DocCategoryCode));
			return result.CategoryName;
		}


		/// <summary>
		/// async void, so callers continue at once; Analytics is switched on if it is off before
		/// the event is tracked.
		/// </summary>
		private async void TrackEvent(string eventName)
		{
			var enabled = Analytics.IsEnabledAsync().Result;
			if (enabled == false)
			{
				await Analytics.SetEnabledAsync(true);
			}
			Analytics.TrackEvent(eventName);
		}
	}
}
