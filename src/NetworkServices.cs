/*
 * Wraps the app's web API. Each call builds a relative path with escaped query values, resolves it
 * against the base address and sends it on one shared HttpClient. Plain calls return the reply
 * text unparsed, and list calls deserialize the JSON reply into a list of the requested model.
 * InsertPlayerId is the one POST: it sends the device as a JSON body. No call depends on another
 * having run first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Demo
{
    /// <summary>
    /// The app's web API. The base address is the environment variable API_URL, read on every
    /// call; when it is unset, the app's own server.
    /// </summary>
    public static class NetworkServices
    {
        const string DefaultUrl = "http://203.0.113.10:88/";
        /// <summary>
        /// One client serves every call, so connections to the server can be reused instead of a
        /// new client being built per request.
        /// </summary>
        static readonly HttpClient client = new HttpClient();

        static Uri Address(string path)
        {
            // The path is resolved by URI rules. With a base ending in /app/, api/Login lands at
            // /app/api/Login. Without the final slash, app is replaced and it lands at /api/Login.
            // A value that is not an absolute URI throws UriFormatException.
            return new Uri(new Uri(Environment.GetEnvironmentVariable("API_URL") ?? DefaultUrl), path);
        }

        static Task<string> GetText(string path)
        {
            // GetStringAsync throws HttpRequestException when the reply status is not a success,
            // so callers get an exception, not an error page's text.
            return client.GetStringAsync(Address(path));
        }

        static async Task<List<T>> GetList<T>(string path)
        {
            // A body of JSON null gives a null list, and a JSON object where an array is expected
            // throws.
            return JsonConvert.DeserializeObject<List<T>>(await GetText(path));
        }

        static string Query(string value)
        {
            // For example, "a b&c" becomes a%20b%26c, so a value cannot split or end the query.
            // Null is sent as an empty value.
            return Uri.EscapeDataString(value ?? "");
        }

        public static Task<string> GetLogin(string userName, string password)
        {
            return GetText("api/Login?UserName=" + Query(userName) + "&Password=" + Query(password));
        }

        public static Task<string> GetCheckexpirationDate(string userName)
        {
            return GetText("api/CheckexpirationDate?UserName=" + Query(userName));
        }

        public static Task<string> GetAuthorizeUser(string userName, string idLevel)
        {
            return GetText("api/AuthorizeUser?UserName=" + Query(userName) + "&IDLevel=" + Query(idLevel));
        }

        public static async Task<string> InsertPlayerId(LogDeviceModel device)
        {
            var body = new StringContent(JsonConvert.SerializeObject(device), Encoding.UTF8, "application/json");
            // Unlike GetText, the reply status is not checked, so a failing server's reply body
            // comes back as ordinary text.
            var reply = await client.PostAsync(Address("api/PlayerId"), body);
            return await reply.Content.ReadAsStringAsync();
        }

        public static Task<string> GetIDPhone()
        {
            return GetText("api/IDPhone");
        }

        public static Task<List<MasterSubjectMainModel>> GetMasterSubjectMain()
        {
            return GetList<MasterSubjectMainModel>("api/MasterSubjectMain");
        }

        public static Task<List<MasterLevelClassModel>> GetMasterLevelClass()
        {
            return GetList<MasterLevelClassModel>("api/MasterLevelClass");
        }

        public static Task<List<MasterLevelDetailModel>> GetMasterLevelDetail(string idLevelClass)
        {
            return GetList<MasterLevelDetailModel>("api/MasterLevelDetail?IDLevelClass=" + Query(idLevelClass));
        }

        public static Task<List<MasterSubjectModel>> GetMasterSubject(string idLevel)
        {
            return GetList<MasterSubjectModel>("api/MasterSubject?IDLevel=" + Query(idLevel));
        }

        public static Task<List<MasterLessonModel>> GetMasterLesson(string idSubject)
        {
            return GetList<MasterLessonModel>("api/MasterLesson?IDSubject=" + Query(idSubject));
        }

        public static Task<List<MasterExamSetModel>> GetMasterExamSet(string idSubject)
        {
            return GetList<MasterExamSetModel>("api/MasterExamSet?IDSubject=" + Query(idSubject));
        }

        public static Task<List<MasterNumberTesterModel>> GetMasterNumberTester(string idExamID)
        {
            return GetList<MasterNumberTesterModel>("api/MasterNumberTester?IDExamID=" + Query(idExamID));
        }

        public static Task<List<MasterTesterModel>> GetMasterTester(string idNumberTester)
        {
            return GetList<MasterTesterModel>("api/MasterTester?IDNumberTester=" + Query(idNumberTester));
        }

        public static Task<List<aboutasModel>> GetAboutAs()
        {
            return GetList<aboutasModel>("api/AboutAs");
        }
    }
}
