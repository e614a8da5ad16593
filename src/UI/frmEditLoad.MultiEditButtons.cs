/*
 * Adds one public static string field to the frmEditLoad form class, so a single value is held for
 * the whole process and shared by every instance of the form instead of being kept per window.
 */
using Dapper;
using ELNEBEX.Backups;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.auto_parsing;
using ELNEBEX.BusinessLogic.cache;
using ELNEBEX.BusinessLogic.CDX;
using ELNEBEX.BusinessLogic.dispatch;
using ELNEBEX.BusinessLogic.email_templates;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.entity_customers;
using ELNEBEX.BusinessLogic.entity_drivers;
using ELNEBEX.BusinessLogic.entity_emails;
using ELNEBEX.BusinessLogic.entity_MM_Loads;
using ELNEBEX.BusinessLogic.entity_settings;
using ELNEBEX.BusinessLogic.entity_shippers;
using ELNEBEX.BusinessLogic.entity_trucks;
using ELNEBEX.BusinessLogic.entity_zips;
using ELNEBEX.BusinessLogic.factoring;
using ELNEBEX.BusinessLogic.MacroPoint;
using ELNEBEX.BusinessLogic.multiswitch;
using ELNEBEX.BusinessLogic.pc_miller;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.rmis;
using ELNEBEX.BusinessLogic.Samsara;
using ELNEBEX.BusinessLogic.statuses;
using ELNEBEX.BusinessLogic.timing;
using ELNEBEX.BusinessLogic.trucks_view;
using ELNEBEX.BusinessLogic.usps;
using ELNEBEX.Dialog;
using ELNEBEX.EDI;
using ELNEBEX.EQ;
using ELNEBEX.Integration;
using ELNEBEX.Integration.RateProviders;
using ELNEBEX.Integration.ThreeBestRateIntegration;
using ELNEBEX.Rates;
using ELNEBEX.SharedModels;
using ELNEBEX.TMW;
using ELNEBEX.UI.Controls;
using ELNEBEX.UI.Forms;
using ELNEBEX.UI.Forms.Screens;
using ELNEBEX.UI.Models;
using ELNEBEX.UI.ThreeTierEntry;
using ELNEBEX.Utility;
using ELNEBEX_Settings;
using MyMiller.Exception;
using MyMiller.Interface;
using MyMiller.sagemode;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using Twilio.Clients;
using Twilio.Converters;
using Twilio.TwiML.Fax;

namespace ELNEBEX.UI
{
    public partial class frmEditLoad : Form

    {
        /// <summary>
        /// Because the field is static, its initializer runs once when the type is first used, not
        /// each time a new form opens, so a value assigned here stays in place across form
        /// instances until code overwrites it. Being public, any code in the program can read or
        /// replace it.
        /// </summary>
        public static string multiEditButtons = "";
    }
}
