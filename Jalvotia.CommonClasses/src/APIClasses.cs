/*
 * Holds the data classes exchanged with a REST API and the small helpers that read them.
 * cReturnObject wraps a response's message, error text and JSON payload, and turns the error text
 * into an AuthErrorEnum. cUserInfo.fromObject builds a user from a dynamic JSON-like object and
 * hands the nested subscription to cSubscription.fromObject. The project limit is worked out first
 * in cUserInfo.GetMaxProjects and then, for ordinary users, in cSubscription.GetMaxProjects.
 * cBearerToken keeps its creation time to decide expiry, and cProject, cToolboxSet and
 * cToolboxItem carry project and toolbox records.
 */
using System;
using System.Collections.Generic;

using Jalvotia.CommonClasses;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/*
 How to use:
    // create instance of cUserInfo
    var userInfo = APIClasses.cUserInfo.fromObject(obj);
 */
namespace Jalvotia.CommonClasses
{
    namespace APIClasses
    {

        // request errors are 
        //   - from restapi:  message contains function = null  etc. on "throw new Error"
        //   - local (timeout etc): thrown on error from RestClient.Execute().. error
        /// <summary>
        /// What the auth/isActive check answers in the error field of its cReturnObject.
        /// </summary>
        public enum AuthErrorEnum
        {
            /// <summary>
            /// The explicit numbers matter to GetAuthError, because Enum.TryParse also accepts
            /// numeric text such as "2".
            /// </summary>
            OK = 0,
            WrongCredentials = 1,
            UserNotActive = 2,
            UserInDifferentRegion = 3,
            Unknown = 4
        }

        public class cReturnObject
        {
            public string message = null;
            public string error = null;
            /// <summary>
            /// The @ lets the keyword object be a field name; the field holds JSON text that
            /// GetObjectPropertyAsString parses again on every call.
            /// </summary>
            public string @object = null;

            public cReturnObject() { }

            /// <summary>
            /// No error means OK; an error that names no AuthErrorEnum value gives Unknown.
            /// </summary>
            public AuthErrorEnum GetAuthError()
            {
                AuthErrorEnum authError;
                if (string.IsNullOrEmpty(error))
                {
                    return AuthErrorEnum.OK;
                }
                // Tracing "UserNotActive" or "2" gives UserNotActive. "7" parses but fails
                // IsDefined and falls to Unknown, as does any text that does not parse, such as
                // "timeout".
                if (Enum.TryParse(error, out authError) && Enum.IsDefined(typeof(AuthErrorEnum), authError))
                {
                    return authError;
                }
                return AuthErrorEnum.Unknown;
            }

            /// <summary>
            /// Reads one property of the JSON held in object; "" when there is none.
            /// </summary>
            public string GetObjectPropertyAsString(string name)
            {
                if (string.IsNullOrEmpty(@object))
                {
                    return "";
                }
                // JObject.Parse throws when the text is not a JSON object. An absent property
                // gives a null token and so "". A string value comes back without quotes, while
                // nested objects or arrays come back as their JSON text.
                JToken value = JObject.Parse(@object)[name];
                return value == null ? "" : value.ToString();
            }
        }

        public class cBearerToken
        {
            public string access_token = ""; // token used for auth
            public string expires_in = ""; // timeout in seconds
            public string refresh_token = "";

            // time the token object was created
            DateTime requested_at = System.DateTime.Now;

            /// <summary>
            /// Expiry is measured from requested_at, the moment this object was constructed, in
            /// local time.
            /// </summary>
            public bool hasExpired()
            {
                if (expires_in != "")
                {
                    // Both sides count seconds since DateTime.MinValue. For example, with
                    // expires_in "3600", the token counts as expired once the clock is more than
                    // 3600 seconds past creation. Text that is not an integer makes int.Parse
                    // throw here.
                    return (requested_at.Subtract(DateTime.MinValue).TotalSeconds +  int.Parse(expires_in)) < DateTime.Now.Subtract(DateTime.MinValue).TotalSeconds;
                }
                // An empty expires_in means the token is treated as never expiring.
                return false;
            }
        }
    

        public class cSubscription
        {
            // subscriptionTypeEnum.FREE, subscriptionTypeEnum.PERSONAL, ...
            public class subscriptionTypeEnum
            {
                public static string FREE = "personal";
                public static string PERSONAL = "personal"; 
                public static string PROFESSIONAL = "professional";
                public static string PREMIUM = "premium";
            }

            public string id = "";
            public string userId; // mongo id
            public string customerId; // stripe customer id for subscription

            /// <summary>
            /// The default type is the value of FREE, so a subscription without a type gets the
            /// limits of a non-professional plan.
            /// </summary>
            public string type = subscriptionTypeEnum.FREE; // "personal", "professional", "premium"
            public string period = ""; // "m", "y"
            public string currency = "";
            public string projectCurrency = "";

            public string startDate; // 2021-02-23T18:33:10.856Z
            public string projectStartDate;

            public string renewalDate;
            public string projectRenewalDate;

            public double projectCost = 0;
            public double cost = 0; // e.g. {cost: "149.50000000000003", currency: "USD", period: "y", type: "professional"}

            public bool active = false;
            public bool projectsActive = false;

            public int additionalProjects = 0;

            public string cancelDate;
            public string projectCancelDate;

            public string discount; // e.g. "-65.00"
            public string projectDiscount; // e.g. "-25.00"

            /// <summary>
            /// fromObject stores either the int count or the raw string. GetMaxProjects only
            /// recognises the string "unlimited".
            /// </summary>
            public object projects = null; // string unlimited or integer value

            public int GetMaxProjects()
            {
                // Tracing the result: projects "unlimited" gives 10000, and projects 7 gives 7,
                // ignoring type and additionalProjects. Otherwise the base is 3, or 100 for
                // "professional", plus additionalProjects, so a professional plan with 5
                // additional projects gives 105.
                int maxProjects = 3;
                if (projects != null)
                {
                    if (projects is String)
                    {
                        if (((String)projects) == "unlimited") return 10000;
                    } else if (projects is int)
                    {
                       return (int)projects;
                    }
                }
                if (type == subscriptionTypeEnum.PROFESSIONAL)
                    maxProjects = 100;
                maxProjects += additionalProjects;
                return maxProjects;
            }

            /// <summary>
            /// obj must support ContainsKey and member access by name. Each member is copied only
            /// when present, so missing keys keep the field defaults.
            /// </summary>
            public static APIClasses.cSubscription fromObject(dynamic obj)
            {
                APIClasses.cSubscription result = new APIClasses.cSubscription();
                try
                {
                    if (obj != null)
                    {
                        if (obj.ContainsKey("id")) result.id = (String) obj.id;
                        if (obj.ContainsKey("type")) result.type = (String)obj.type;
                        // The int cast throws on a non-numeric value, and the outer catch then
                        // turns the whole result into null.
                        if (obj.ContainsKey("additionalProjects")) result.additionalProjects = (int)obj.additionalProjects;


                        if (obj.ContainsKey("projects"))
                        {
                            int projects = 0;
                            // The int reading is tried first; when that cast fails, the value is
                            // read as a string instead.
                            try
                            {
                                projects = (int)obj.projects;
                                result.projects = projects;
                            }
                            catch (System.Exception)
                            {
                                // If this string cast also fails, the exception reaches the outer
                                // catch and the method returns null.
                                String allProjects = (String)obj.projects;
                                result.projects = allProjects;
                            }
                        }

                    }
                }
                catch (System.Exception)
                {
                    // Any failure discards the partial object, so a user whose subscription key is
                    // present can still end up with a null subscription.
                    result = null;
                }

                return result;
            }
        }

        /// <summary>
        /// These constants are the strings compared against cUserInfo.type by IsPartner, IsAdmin
        /// and IsTutorial.
        /// </summary>
        public class cUserType
        {
            public static string ADMIN = "admin";
            public static string STANDARD = "standard";
            public static string PARTNER = "partner";
            public static string PARTNER_RESELLER = "partner_reseller";
            public static string PARTNER_CAD = "partner_cad";
            public static string VIEWER = "viewer";
            public static string TUTORIAL = "tutorial";
        }
        public class cUserInfo
        {
            public string id = "";
            public string login = "";
            public string password = "";
            public string userName = "";
            public cSubscription subscription = null;
            public string email = "";
            public string firstName = "";
            public string lastName = "";
            public string location = "";
            public string company = "";
            public string type = ""; // "admin", "standard", "partner", "viewer"
            public bool isAdmin = false;
            public string jobPosition = "";
            public bool isPartner = false;

            public bool IsPartner()
            {
                // Either one of the three partner type strings or the separate isPartner flag
                // marks a partner.
                return (type == APIClasses.cUserType.PARTNER || type == APIClasses.cUserType.PARTNER_CAD || type == APIClasses.cUserType.PARTNER_RESELLER) || isPartner;
            }

            public bool IsAdmin()
            {
                // Admin status comes from the type string or from the isAdmin flag, whichever is
                // set.
                return (type == APIClasses.cUserType.ADMIN) || isAdmin;
            }

            public bool IsTutorial()
            {
                return type == APIClasses.cUserType.TUTORIAL;
            }

            public int GetMaxProjects()
            {
                // Partners, admins and tutorial users get a flat 1000, ahead of any subscription.
                // Other users go to the subscription, or get 3 when there is none.
                if (IsPartner() || IsAdmin() || IsTutorial())
                {
                    return 1000;
                }
                else
                    if (subscription != null)
                    return subscription.GetMaxProjects();
                return 3; 
            }
            

            public static APIClasses.cUserInfo fromObject(dynamic obj)
            {
                APIClasses.cUserInfo result = new APIClasses.cUserInfo();
                // These six members are read without a ContainsKey check, unlike the optional
                // members below.
                result.id = (String)obj.id;
                result.email = (String)obj.email;
                result.firstName = (String)obj.firstName;
                result.lastName = (String)obj.lastName;
                result.company = (String)obj.company;
                result.jobPosition = (String)obj.jobPosition;
                if (obj.ContainsKey("subscription"))
                {
                    result.subscription = cSubscription.fromObject(obj.subscription);
                }
                if (obj.ContainsKey("isAdmin"))
                {
                    // The flag is set only when the value compares equal to the text "true", so a
                    // value that does not equal that text leaves it false.
                    result.isAdmin = (bool)(obj.isAdmin == "true");
                }
                if (obj.ContainsKey("isPartner"))
                {
                    result.isPartner = (bool)(obj.isPartner == "true");
                }
                if (obj.ContainsKey("type"))
                {
                    // type is read last and only when present, so a missing key keeps the empty
                    // default, which matches none of the role constants.
                    result.type = (String)obj.type;
                }
                return result;
            }
        }

        public class cToolboxSet // version 1.0
        {
            public string id = "";
            public string name = "";
            public string description = "";
            public dynamic components = null;
        }

        public class cToolboxItem // version 1.0
        {
            public string id = "";
            public string category = "toolbox";
            public string type = "cad"; // "cad", "obj"?
            public string name = "";
            public string toolbox_set_id = "";
            public string src = "";
            public cToolboxItem(string name, string toolboxSetId) // version 1.0
            {
                // Each construction makes a fresh id with the "MCAD" prefix, and src is derived
                // from it, for example an id X gives "X.zip".
                id = cBase.GenerateUUID("MCAD");
                toolbox_set_id = toolboxSetId;
                src = id + ".zip";
                this.name = name;
            }
        }

        public class cProject
        {
            public string id = "";
            public string userId = "";
            public string groupId = "";
            public string name = "";
            public string description = "", cadId = "", type = "";
            /// <summary>
            /// Both nullable values default to 0 rather than null, so a record with no CAD data
            /// still carries numbers.
            /// </summary>
            public Nullable<int> cadVersion = 0;
            public Nullable<double> cadScaleFactor = 0;
            public List<string> orderedSteps = null; // "keyframes.list"

            /// <summary>
            /// Because of JsonIgnore, serializers skip this field, so it has to be set through
            /// setAssemblyStructure after a project is read.
            /// </summary>
            [JsonIgnoreAttribute]
            public cRootPartOrAssembly assemblyStructure = null; // can be used to replace orderedSteps and parent-child of AssemblyStructureNode [not parsed from json!]

            /// <summary>
            /// A null list and an empty list both report no steps.
            /// </summary>
            public bool hasSteps() { return orderedSteps != null && orderedSteps.Count > 0; }
            public bool hasCad() { return !string.IsNullOrEmpty(cadId); }

            public void setAssemblyStructure(cRootPartOrAssembly assembly) 
            {
                assemblyStructure = assembly;
            }

            public cRootPartOrAssembly getAssemblyStructure()
            {
                return assemblyStructure;
            }
        }
    }
}
