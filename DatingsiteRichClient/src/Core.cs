/*
 * Application entry point plus the client's shared static state for talking to a SOAP web service.
 * Main registers the unhandled-exception handlers, creates the service proxy and then loads the
 * configuration, so that the Url setter can write through to the proxy. It then shows the login
 * form and keeps the session ID, user ID and user name, and runs MainForm only if login returns
 * OK. Other code reads this state through the static properties. It passes each call's
 * MethodStatus to ProceedMethodStatus, which picks the reaction: refresh last activity, show a
 * message, exit, or re-login.
 */
using System;
using System.Windows.Forms;
using System.Configuration;

using DatingsiteRichClient.Forms;
using DatingsiteRichClient.DatingSiteService;

namespace DatingsiteRichClient
{
    public class Core
    {
        #region Exceptions Messages
        public const string INTERNAL_SERVER = "Има проблем със сървъра";
        public const string INTERNAL_SERVER_CAPTION = "Internal Server Error";
        public const string INVALID_PARAMETERS = "Това действие не бе извършено успешно";
        public const string SOAP_EXCEPTION = "Има проблем с уеб услугата";
        public const string SOAP_EXCEPTION_CAPTION = "Soap Exception";
        public const string UNHANDLED_EXCEPTION = "Възникна проблем с приложението.";
        #endregion
        private static int mUserID;
        private static string mSessionID;
        private static string mUserName;
        /// <summary>
        /// One form instance is shared, so ConnectionLost can check its Visible flag and avoid
        /// opening a second dialog while one is already showing.
        /// </summary>
        static ConnectionLostForm mConnectionLostForm = new ConnectionLostForm();

        public static string UserName
        {
            get
            {
                return mUserName;
            }
        }

        public static int UserID
        {
            get
            {
                return mUserID;
            }
        }

        public static string SessionID
        {
            get
            {
                return mSessionID;
            }
        }

        public static DatingSiteWebService service;
        private static string mWebServiceLocation;
        public static string picturePagePath;

        /// <summary>
        /// The setter also assigns service.Url, so service must already exist before the first set;
        /// Main creates it before calling LoadConfiguration.
        /// </summary>
        public static string Url
        {
            set
            {
                mWebServiceLocation = value;
                service.Url = value;
            }
            get
            {
                return mWebServiceLocation;
            }
        }

        private static bool mConnected;

        public static bool Connected
        {
            set
            {
                mConnected = value;
            }
            get
            {
                return mConnected;
            }
        }

        /// <summary>
        /// Connected is false only while the modal dialog is open and becomes true again when it
        /// closes, whatever the user did in it.
        /// </summary>
        public static void ConnectionLost()
        {
            if (!mConnectionLostForm.Visible)
            {
                mConnected = false;
                mConnectionLostForm.ShowDialog();
                mConnected = true;
            }
        }

        /// <summary>
        /// Both addresses are the shared "path" setting joined directly with a page name, with no
        /// separator added: path "A/" and serviceName "B" give "A/B". A missing setting
        /// concatenates as an empty string.
        /// </summary>
        public static void LoadConfiguration()
        {
            string path = ConfigurationSettings.AppSettings["path"];
            string WSName = ConfigurationSettings.AppSettings["serviceName"];
            string picturePageName = ConfigurationSettings.AppSettings["picturePageName"];
            Url = path + WSName;
            picturePagePath = path + picturePageName;
        }

        /// <summary>
        /// The login form is pre-filled with the current user name. On OK only the session ID is
        /// replaced, and the user ID and name are kept. Any other result requests Application.Exit,
        /// and the form is disposed in both cases.
        /// </summary>
        public static void ReAuthenticateUser()
        {
            LogInForm logInForm = new LogInForm(mUserName);
            DialogResult result = logInForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                mSessionID = logInForm.SessionID;
            }
            else
            {
                Application.Exit();
            }
            logInForm.Dispose();
        }

        //SOAP Exception - no connection to server or server error
        public static void WebServiceException()
        {
            MessageBox.Show(SOAP_EXCEPTION, SOAP_EXCEPTION_CAPTION);
            Application.Exit();
        }

        public static void StatusSuccess()
        {
            // Asynchronous call with no callback and no state, so its outcome is never examined
            // here.
            service.BeginUpdateLastActivity(mUserID, mSessionID, null, null);
        }

        public static void StatusInternalServerError()
        {
            MessageBox.Show(INTERNAL_SERVER, INTERNAL_SERVER_CAPTION);
            Application.Exit();
        }

        public static void StatusInvalidParameters()
        {
            MessageBox.Show(INVALID_PARAMETERS);
        }

        public static void StatusInvalidSession()
        {
            ReAuthenticateUser();
        }


        /// <summary>
        /// All four MethodStatus values have a case. Server errors end the application, invalid
        /// parameters only show a message, and an invalid session opens the login dialog again.
        /// </summary>
        public static void ProceedMethodStatus(MethodStatus aStatus)
        {
            switch (aStatus)
            {
                case MethodStatus.Success:
                    StatusSuccess();
                    break;
                case MethodStatus.InternalServerError:
                    StatusInternalServerError();
                    break;
                case MethodStatus.InvalidParameters:
                    StatusInvalidParameters();
                    break;
                case MethodStatus.InvalidSession:
                    StatusInvalidSession();
                    break;
            }
        }

        #region Exception handling
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException();
        }

        private static void OnGuiUnhandledException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleUnhandledException();
        }

        private static void HandleUnhandledException()
        {
            // Only reports the error; unlike the status handlers it does not exit the application.
            MessageBox.Show(UNHANDLED_EXCEPTION);
        }
        #endregion

        [STAThread]
        static void Main()
        {
            try
            {
                //Bind event handlers for errors
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
                // Both handlers are registered before any form is created, so failures in the
                // login form are also reported.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnGuiUnhandledException);

                // The proxy must exist before LoadConfiguration, because the Url setter assigns
                // service.Url.
                service = new DatingSiteWebService();
                LoadConfiguration();

                Forms.LogInForm loginForm = new LogInForm();
                DialogResult dr = loginForm.ShowDialog();
                // The values are copied whatever the dialog result and before Dispose. They are
                // only meaningful when dr is OK.
                mSessionID = loginForm.SessionID;
                mUserID = loginForm.UserID;
                mUserName = loginForm.UserName;
                loginForm.Dispose();
                if (dr == DialogResult.OK)
                {
                    // Blocks until MainForm closes, and the process ends after that.
                    Application.Run(new MainForm());
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (Exception)
            {
                // Shows the generic message, and Main then returns without further recovery.
                HandleUnhandledException();
            }
        }
    }
}
