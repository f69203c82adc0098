/*
 * Retrieves a domestic booking by locator from a SOAP service, parses the XML reply into
 * passenger, segment, fare and ticket lists, and replays them as a sequence of entries in the
 * active terminal control. Init loads server addresses and flags from an XML config file into the
 * cfg_ fields, which CallWS, CallWS2 and the command read later, so Init must run first for them
 * to take effect. RetrieveCommand calls CallWS and walks the reply with one forward-only
 * XmlReader. It then sends names, segments and remarks, and polls the terminal text through
 * ShowClickableText until a locator appears, which it stores in rloc. When auto-invoice is on and
 * the user agrees, CallWS2 posts rloc and the session sign-on to a second service, and the result
 * is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Xml;
using JalvoVik.Common;
using Travelport.Smartpoint;
using Travelport.Smartpoint.Common;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.UI;
using Travelport.MvvmHelper;
using Travelport.MvvmHelper.ViewModels;
using Travelport.TravelData;

namespace JalvoVik.ViewModels
{
    /// <summary>
    /// Holds the locator the user types, the command that runs the duplication and the settings
    /// Init loads; the view supplies CloseAction so the command can close it once the terminal
    /// reports a locator.
    /// </summary>
    public class RetrievePNRViewModel : ViewModelBase
    {
        /// <summary>
        /// Relative path, so XmlReader.Create in Init resolves it against the process's current
        /// directory, and a missing file makes Init throw.
        /// </summary>
        private const string cfg_filename = "DomDuplicator-Config.xml";

        /// <summary>
        /// These defaults stay in effect for any element Init does not find in the config file;
        /// CallWS joins ip and port into its URL.
        /// </summary>
        private string cfg_server_ip = "203.0.113.10";
        private string cfg_server_port = "10000";
        /// <summary>
        /// Empty until Init reads IttosSrvIP; CallWS2 puts it straight into its URL, so with no
        /// value that URL has no host.
        /// </summary>
        private string cfg_ittos_srv_ip = "";
        /// <summary>
        /// When non-empty, the command sends a CI. entry with this value before the closing
        /// entries; Init stores it upper-cased.
        /// </summary>
        private string cfg_cust_id = "";
        /// <summary>
        /// Init can only switch these flags on; any config value other than true leaves them false.
        /// </summary>
        private bool cfg_auto_invoice = false;
        private bool cfg_debug = false;

        /// <summary>
        /// Locator text that ShowClickableText cuts from the terminal output; the command clears it
        /// before polling and passes it to CallWS2 as the PNR code.
        /// </summary>
        private string rloc;

        /// <summary>
        /// Assigned by whoever shows the view; the command calls it once the terminal shows a
        /// locator, and a null value throws inside the command's try block and ends up as a message
        /// box.
        /// </summary>
        public Action CloseAction
        {
            get;
            set;
        }

        private string locator;
        /// <summary>
        /// Bound input; each set raises a change notification, and the command can run only while
        /// this is non-empty.
        /// </summary>
        public string Locator
        {
            get { return locator; }
            set
            {
                locator = value;
                OnPropertyChanged("Locator");
            }
        }

        private string result;
        public string Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }

        private RelayCommand retrieveCommand;
        /// <summary>
        /// Created on first get and cached, so every caller shares one command whose can-execute
        /// test reads Locator each time it is asked.
        /// </summary>
        public RelayCommand RetrieveCommand
        {
            get
            {
                return retrieveCommand ??
                       (retrieveCommand = new RelayCommand(ExecuteRetrieveCommand,
                                                           o => !string.IsNullOrEmpty(Locator)));
            }
        }

        /// <summary>
        /// Runs the whole duplication: fetch, parse, replay to the terminal, wait for a locator,
        /// close the view, then optionally invoice. Parsing and sending sit in one try, so the
        /// first exception stops the remaining entries and shows only its message, while entries
        /// already sent stay in the terminal.
        /// </summary>
        private void ExecuteRetrieveCommand(object parameter)
        {
            string xmlStr = CallWS(Locator);

            // With IsDebug true in the config, the raw reply is saved to a fixed file before any
            // check; a null reply writes an empty file.
            if(cfg_debug)
                File.WriteAllText(@"D:\Temp\XmlStr.txt", xmlStr);

            // CallWS returns null after showing its own error box, so a failed call shows two
            // messages; blank replies and replies starting with Error also count as not found.
            if(xmlStr == null ||
                xmlStr.Trim().Length == 0 ||
                xmlStr.StartsWith("Error"))
            {
                UIHelper.Instance.ShowMessageBox("PNR not found");
                return;
            }

            // Receive result : - Parse XML string recieved from web server

            // BookingInfo start
            XmlReader xreader;
            // One forward-only reader walks the whole reply, so the sections below must be read in
            // the order they occur in the XML, since ReadToFollowing only moves forward.
            xreader = XmlReader.Create(new StringReader(xmlStr));

            try
            {
                // The six reads after BookingCode rely on the booking fields being adjacent
                // siblings in exactly this order, because each call consumes one element and
                // leaves the reader on the next one.
                xreader.ReadToFollowing("BookingCode");
                string bookingCode = xreader.ReadElementContentAsString().Trim();
                string timelimit = xreader.ReadElementContentAsString();
                string createdby = xreader.ReadElementContentAsString();
                string total = xreader.ReadElementContentAsString();
                string balance = xreader.ReadElementContentAsString();
                string bookdate = xreader.ReadElementContentAsString();

                // PaxInfo Start
                xreader.ReadToFollowing("ReservationPaxList");
                List<PaxInfo> plist = new List<PaxInfo>();
                PaxInfo pinfo;

                // Each pass consumes one ReservationPax: the end-tag test stops the loop at the
                // list's closing tag, the Reads step into the item's first child, eight fields are
                // read in order, and a final Read passes the item's end tag. A self-closing list
                // tag makes IsEmptyElement true, so no passengers are added.
                while (!(xreader.EOF || xreader.IsEmptyElement))
                {
                    if (xreader.Name == "ReservationPaxList" && !xreader.IsStartElement())
                        break;

                    xreader.Read();

                    if (xreader.Name == "ReservationPax")
                        xreader.Read();

                    pinfo = new PaxInfo();
                    // Field order here must match the child order of ReservationPax; a shifted
                    // element puts values into the wrong fields.
                    pinfo.paxnbr = xreader.ReadElementContentAsString();
                    pinfo.title = xreader.ReadElementContentAsString();
                    pinfo.firstname = xreader.ReadElementContentAsString();
                    pinfo.lastname = xreader.ReadElementContentAsString();
                    pinfo.ptc = xreader.ReadElementContentAsString();
                    pinfo.age = xreader.ReadElementContentAsString();
                    pinfo.dob = xreader.ReadElementContentAsString();
                    pinfo.freqflyer = xreader.ReadElementContentAsString();

                    xreader.Read(); // go past the closing tag "ReservationPax"

                    plist.Add(pinfo);
                }
                // PaxInfo end


                // SegInfo start
                xreader.ReadToFollowing("AirlineCode");
                // Only the first AirlineCode after the passenger list is kept; it becomes the
                // carrier in the RL. entry.
                string airline = xreader.ReadElementContentAsString();

                xreader.ReadToFollowing("TimeLimit");
                string timelimit2 = xreader.ReadElementContentAsString();

                xreader.ReadToFollowing("ReservationAirSegmentList");
                List<SegInfo> slist = new List<SegInfo>();
                SegInfo sinfo;

                // Same item loop as the passenger list, with nine fields per
                // ReservationAirSegment; starttime and endtime are later split by FormatDateTime,
                // so each needs a date, one space and a time.
                while (!(xreader.EOF || xreader.IsEmptyElement))
                {
                    if (xreader.Name == "ReservationAirSegmentList" && !xreader.IsStartElement())
                        break;

                    xreader.Read();

                    if (xreader.Name == "ReservationAirSegment")
                        xreader.Read();

                    sinfo = new SegInfo();
                    sinfo.startarpt = xreader.ReadElementContentAsString();
                    sinfo.endarpt = xreader.ReadElementContentAsString();
                    sinfo.airline = xreader.ReadElementContentAsString();
                    sinfo.flightnbr = xreader.ReadElementContentAsString();
                    sinfo.cabinclass = xreader.ReadElementContentAsString();
                    sinfo.bic = xreader.ReadElementContentAsString();
                    sinfo.starttime = xreader.ReadElementContentAsString();
                    sinfo.endtime = xreader.ReadElementContentAsString();
                    sinfo.journeytime = xreader.ReadElementContentAsString();

                    xreader.Read(); // go past the closing tag "ReservationAirSegment"

                    slist.Add(sinfo);
                }
                // SegInfo end


                // FareInfo start
                xreader.ReadToFollowing("ReservationAirFareList");
                List<AirFareInfo> farelist = new List<AirFareInfo>();
                AirFareInfo fareInfo;

                // Same item loop; each ReservationAirFare gives seven fields, and only paxtype,
                // baseprice and taxpsc reach the terminal.
                while (!(xreader.EOF || xreader.IsEmptyElement))
                {
                    if (xreader.Name == "ReservationAirFareList" && !xreader.IsStartElement())
                        break;

                    xreader.Read();

                    if (xreader.Name == "ReservationAirFare")
                        xreader.Read();

                    fareInfo = new AirFareInfo();
                    fareInfo.startairpt = xreader.ReadElementContentAsString();
                    fareInfo.endairpt = xreader.ReadElementContentAsString();
                    fareInfo.paxtype = xreader.ReadElementContentAsString();
                    fareInfo.qty = xreader.ReadElementContentAsString();
                    fareInfo.currency = xreader.ReadElementContentAsString();
                    fareInfo.baseprice = xreader.ReadElementContentAsString();
                    fareInfo.taxpsc = xreader.ReadElementContentAsString();

                    xreader.Read(); // go past the closing tag "ReservationAirFare"
                    farelist.Add(fareInfo);
                }
                // FareInfo end


                // AirFareAllIn start
                xreader.ReadToFollowing("ReservationAirFareAllInList");
                List<AirFareAllInInfo> fareallinlist = new List<AirFareAllInInfo>();
                AirFareAllInInfo fareAllInInfo;

                // Same item loop with four fields per ReservationAirFareAllIn; each farename and
                // farevalue pair becomes one remark.
                while (!(xreader.EOF || xreader.IsEmptyElement))
                {
                    if (xreader.Name == "ReservationAirFareAllInList" && !xreader.IsStartElement())
                        break;

                    xreader.Read();

                    if (xreader.Name == "ReservationAirFareAllIn")
                        xreader.Read();

                    fareAllInInfo = new AirFareAllInInfo();
                    fareAllInInfo.startarpt = xreader.ReadElementContentAsString();
                    fareAllInInfo.endarpt = xreader.ReadElementContentAsString();
                    fareAllInInfo.farename = xreader.ReadElementContentAsString();
                    fareAllInInfo.farevalue = xreader.ReadElementContentAsString();

                    xreader.Read(); // go past the closing tag "ReservationAirFareAllIn"
                    fareallinlist.Add(fareAllInInfo);
                }
                // AirFareAllIn end


                // TixInfo start
                xreader.ReadToFollowing("ReservationAirETicketList");
                List<TixInfo> tixlist = new List<TixInfo>();
                TixInfo tixinfo;

                // Same item loop with four fields per ReservationAirETicket; each ticket becomes
                // one remark further down.
                while (!(xreader.EOF || xreader.IsEmptyElement))
                {
                    if (xreader.Name == "ReservationAirETicketList" && !xreader.IsStartElement())
                        break;

                    xreader.Read();

                    if (xreader.Name == "ReservationAirETicket")
                        xreader.Read();

                    tixinfo = new TixInfo();
                    tixinfo.tixnbr = xreader.ReadElementContentAsString();
                    tixinfo.paxtitle = xreader.ReadElementContentAsString();
                    tixinfo.paxfirstname = xreader.ReadElementContentAsString();
                    tixinfo.paxlastname = xreader.ReadElementContentAsString();

                    xreader.Read(); // go past the closing tag "ReservationAirETicket"

                    tixlist.Add(tixinfo);
                }
                // TIxInfo end

                // Start Duplicated process

                uint noPax = 0;
                // Names go first because noPax, counted here, is written into every segment entry.
                // Only ADT and CHD add to it; INF sends a name without being counted, and any
                // other code sends nothing. With lastname LAST, firstname FIRST and title MR an
                // adult gives N.LAST/FIRSTMR.
                foreach (PaxInfo pi in plist) {
                    if (pi.ptc.Equals("ADT"))
                    {
                        Helper.SendTerminalCommand("N."+pi.lastname+"/"+pi.firstname+pi.title, true);
                        noPax++;
                    }
                    else if (pi.ptc.Equals("CHD"))
                    {
                        // A child entry appends the GetChdAge suffix, so the same name with a
                        // completed age of 8 gives N.LAST/FIRSTMR*P-C08.
                        Helper.SendTerminalCommand("N."+pi.lastname+"/"+pi.firstname+pi.title+GetChdAge(pi.dob), true);
                        noPax++;
                    }
                    else if (pi.ptc.Equals("INF"))
                    {
                        // Infant entries use the N.I/ prefix and add * plus the ddMMMyy birth date
                        // from GetInfBirthDate.
                        Helper.SendTerminalCommand("N.I/"+pi.lastname+"/"+pi.firstname+pi.title + "*" + GetInfBirthDate(pi.dob), true);
                    }
                }

                // One builder is reused for each segment and cleared after sending, then reused
                // for the ticket remarks below.
                StringBuilder sb = new StringBuilder();
                foreach (SegInfo si in slist)
                {
                    // A segment entry is 0, the flight number without spaces, bic, the upper-cased
                    // ddMMM date, both airports, AK, noPax, a slash and both HHmm times; flight XX
                    // 1 in Y from AAA to BBB on day 7 of month 5 for two passengers, 09:45 to
                    // 12:00, gives 0XX1Y07MAYAAABBBAK2/09451200.
                    sb.Append("0");
                    sb.Append(RemoveSpaces(si.flightnbr));
                    sb.Append(si.bic);
                    string[] timestart = FormatDateTime(si.starttime);
                    string[] timeend = FormatDateTime(si.endtime);
                    // FormatDateTime returns an en-US month such as May, so this upper-casing
                    // turns it into MAY.
                    sb.Append(timestart[0].ToUpper());
                    sb.Append(si.startarpt+si.endarpt);
                    sb.Append("AK");
                    sb.Append(noPax);
                    sb.Append("/" + timestart[1] + timeend[1]);

                    Helper.SendTerminalCommand(sb.ToString(), true);
                    sb.Clear();
                }

                // Sent after all segments, joining the carrier code read earlier with the trimmed
                // booking code.
                Helper.SendTerminalCommand("RL." + airline + "*" + bookingCode, true);
                Helper.SendTerminalCommand("DI.FT-DOMESTIC DUPLICATOR", true);

                // sb is already empty after the segment loop, and each ticket clears it again
                // before building DI.FT-TKT, the number, FOR PAX : and the title, first and last
                // names separated by spaces.
                foreach (TixInfo ti in tixlist)
                {
                    sb.Clear();
                    sb.Append("DI.FT-TKT ");
                    sb.Append(ti.tixnbr);
                    sb.Append(" FOR PAX : ");
                    sb.Append(ti.paxtitle);
                    sb.Append(" ");
                    sb.Append(ti.paxfirstname);
                    sb.Append(" ");
                    sb.Append(ti.paxlastname);
                    Helper.SendTerminalCommand(sb.ToString(), true);
                }

                // Booking date, total and balance are sent exactly as read from the reply, with no
                // formatting.
                Helper.SendTerminalCommand("DI.FT-BOOKDATE:" + bookdate, true);
                Helper.SendTerminalCommand("DI.FT-TOTAL: " + total, true);
                Helper.SendTerminalCommand("DI.FT-NTA: " + balance, true);

                // Each fare sends a base price remark; the tax remark is skipped only when taxpsc
                // is exactly the string 0, so a value such as 0.00 is still sent.
                foreach (AirFareInfo fi in farelist)
                {
                    Helper.SendTerminalCommand("DI.FT-BASEPRICE FOR " + fi.paxtype + ":" + fi.baseprice, true);
                    if (!fi.taxpsc.Equals("0"))
                        Helper.SendTerminalCommand("DI.FT-TAXPSC FOR " + fi.paxtype + ":" + fi.taxpsc, true);
                }

                foreach (AirFareAllInInfo fi in fareallinlist)
                {
                    string farename = fi.farename;
                    // Only the first occurrence is replaced; A&amp;B&amp;C becomes AandB&amp;C.
                    if (farename.Contains("&amp;"))
                    {
                        int index = farename.IndexOf("&amp;");
                        farename = farename.Substring(0, index) + "and" + farename.Substring(index + 5);
                    }

                    Helper.SendTerminalCommand("DI.FT-" + farename + ":" + fi.farevalue, true);
                }

                // CI. is sent only when CustomerID was set in the config.
                if(!cfg_cust_id.Equals(""))
                    Helper.SendTerminalCommand("CI."+cfg_cust_id, true);
                Helper.SendTerminalCommand("P.T*DUPLICATOR", true);
                Helper.SendTerminalCommand("T.T/DUPLICATOR", true);
                Helper.SendTerminalCommand("R.DUPLICATOR", true);

                // The terminal text is checked up to four times, with an ET entry after each
                // failed check; after the fourth ET, repeat is 4 and the method returns without
                // checking again, leaving the view open and skipping the invoice step.
                int repeat = 0;

                // Cleared before polling; ShowClickableText may set it even on a check that
                // returns false.
                rloc = "";
                while (!ShowClickableText())
                {
                    Helper.SendTerminalCommand("ET", true);
                    repeat++;
                    if (repeat > 3) return;
                }

                // Closes the view before the invoice prompt; the method keeps running after this
                // call.
                this.CloseAction();

                //  ============ Auto Invoice Process =============== //

                HostUserSettings tpSession = UIHelper.Instance.CurrentTEControl.Connection.HostUserSettings;

                SessionAreaInformation area = tpSession.CurrentSession.ActiveArea;
                // The sign-on is read even when auto-invoice is off; CallWS2 sends it as UserID.
                string signon = area.SignOnIdentifier;

                // With auto-invoice off, nothing more is shown after the view closes; with it on,
                // answering No shows the completion message instead of invoicing.
                if (cfg_auto_invoice)
                {

                    if (UIHelper.Instance.ShowMessageBox("Do you want to create invoice?", MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                    {

                    // The customer number passed is the literal 0, and rloc is the locator taken
                    // from the terminal text.
                    string xmlInvStr = CallWS2("0", rloc, signon);
                    // Null means CallWS2 has already shown its own error, so this adds a second
                    // message.
                    if (xmlInvStr == null)
                    {
                        UIHelper.Instance.ShowMessageBox("Error calling Auto Invoice service on ITTOS server");
                        return;
                    }

                    xreader = XmlReader.Create(new StringReader(xmlInvStr));
                    xreader.ReadToFollowing("TicketResult");
                    // Only the first TicketResult element is read; a reply without it makes this
                    // call throw, and the outer catch reports it.
                    string invResult = xreader.ReadElementContentAsString();

                    if (invResult.Trim().Length > 0)
                    {
                        // Text before the first colon is the status and the next part the invoice
                        // number: SUCCESS:123 shows the printed message with 123, while a reply
                        // with no colon is reported as an error.
                        string[] tmpResult = invResult.Trim().Split(':');
                        if (tmpResult.Length > 1)
                        {
                            if (tmpResult[0].Equals("SUCCESS NOT PRINTED"))
                                UIHelper.Instance.ShowMessageBox("Invoice created successfully but not printed!\nInvoice number : " + tmpResult[1]);
                            else if (tmpResult[0].Equals("SUCCESS"))
                                UIHelper.Instance.ShowMessageBox("Invoice printed successfully!\nInvoice number : " + tmpResult[1]);
                            else
                                UIHelper.Instance.ShowMessageBox("Error producing invoice : " + tmpResult[0]);
                        }
                        else
                            UIHelper.Instance.ShowMessageBox("Error producing invoice : " + tmpResult[0]);
                    }
                    else
                        UIHelper.Instance.ShowMessageBox("Cannot get Auto-Invoice result from ITTOS Server");
                    //  ============ End Auto Invoice =============== //
                    }
                    else
                        UIHelper.Instance.ShowMessageBox("Domestic Duplicator completed");
                }
            }
            catch (Exception e)
            {
                UIHelper.Instance.ShowMessageBox(e.Message);
                return;
            }
        }

        /// <summary>
        /// Reads the whole terminal document as text and looks for a reply starting with OK or EOK
        /// and a space. The text is split on '-', and the trimmed second part goes into rloc; with
        /// at least three parts the message is rewritten with that part marked and highlighted, and
        /// the method returns true. For OK - XYZ123 - rest it sets rloc to XYZ123 and shows OK -
        /// &gt;*XYZ123· - rest.
        /// </summary>
        private bool ShowClickableText()
        {
            FlowDocument fd;

            fd = UIHelper.Instance.CurrentTEControl.TerminalRTB.Document;

            // The type test is false only when Document is null.
            if (fd is FlowDocument)
            {
                TextRange tr = new TextRange(fd.ContentStart, fd.ContentEnd);
                TEControl tecontrol = UIHelper.Instance.CurrentTEControl;

                if (tr.Text.Trim().StartsWith("EOK ") || tr.Text.Trim().StartsWith("OK "))
                {
                    string[] tmp = tr.Text.Trim().Split('-');

                    // Set even when there are only two parts and the method returns false.
                    rloc = tmp.Length > 1 ? tmp[1].Trim() : "";

                    if (tmp.Length > 2)
                    {
                        string tmp0 = " >*" + tmp[1].Trim() + "· ";
                        // Parts after the third are dropped from the rewritten message.
                        UIHelper.Instance.ShowMessageInTerminal(tmp[0] + "-" + tmp0 + "-" + tmp[2], tecontrol);

                        UIHelper.Instance.AutoHighlight(tecontrol.TerminalRTB.Document);

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Splits on single spaces and joins the pieces, so XX 1 becomes XX1; whitespace-only input
        /// returns an empty string, and null throws.
        /// </summary>
        private string RemoveSpaces(string str)
        {
            if (str.Trim().Equals(""))
                return "";

            StringBuilder sb = new StringBuilder();

            string[] tmp = str.Split(' ');

            foreach (string tmpstr in tmp){
                sb.Append(tmpstr);
            }

            return sb.ToString();
            

        }

        /// <summary>
        /// Expects a date, one space, then a time whose hours and minutes sit at positions 0-1 and
        /// 3-4, so 09:45:00 gives 0945. Returns the ddMMM date and that HHmm string; input without
        /// a space throws IndexOutOfRangeException.
        /// </summary>
        private string[] FormatDateTime(string timestamp)
        {
            string[] tmp = timestamp.Split(' ');
            string createdate = FormatDate(tmp[0]);
            string time = tmp[1].Substring(0, 2) + tmp[1].Substring(3, 2);

            return new string[] {  createdate, time };
        }

        /// <summary>
        /// Splits on '-', parses year, month and day with int.Parse, and formats with en-US month
        /// names, so day 7 of month 5 gives 07May; an invalid date throws.
        /// </summary>
        private string FormatDate(string dateStr)
        {
            string[] tmp2 = dateStr.Split('-');
            DateTime tmpDate = new DateTime(int.Parse(tmp2[0]), int.Parse(tmp2[1]), int.Parse(tmp2[2]));
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            return String.Format(culture, "{0:ddMMM}", tmpDate);            
        }

        /// <summary>
        /// Same parsing as FormatDate but with a two-digit year and no upper-casing, so day 5 of
        /// month 3 in a year ending in 22 gives 05Mar22.
        /// </summary>
        private string GetInfBirthDate(string dateStr)
        {

            string[] tmp2 = dateStr.Split('-');
            DateTime tmpDate = new DateTime(int.Parse(tmp2[0]), int.Parse(tmp2[1]), int.Parse(tmp2[2]));
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            return String.Format(culture, "{0:ddMMMyy}", tmpDate);

        }

        /// <summary>
        /// Counts completed years against today: the year difference drops by one while this year's
        /// birthday is still ahead. A child born in month 8, checked in month 3 nine calendar years
        /// later, gets 8 and returns *P-C08; D2 pads to two digits and does not cut longer numbers.
        /// </summary>
        private string GetChdAge(string dateStr)
        {
            string retVal = "*P-C";
            string[] tmp2 = dateStr.Split('-');
            DateTime tmpDate = new DateTime(int.Parse(tmp2[0]), int.Parse(tmp2[1]), int.Parse(tmp2[2]));
            int iyear = DateTime.Today.Year - tmpDate.Year;
            if (tmpDate.AddYears(iyear) > DateTime.Today) iyear--;
            return retVal + iyear.ToString("D2");

        }


        /// <summary>
        /// Posts a SOAP bookdetil request with Locator as kodebook to a fixed address and returns
        /// the reply body as text; any exception while sending or receiving is turned into the
        /// string Error contacting server instead of being thrown.
        /// </summary>
        private string GetData()
        {
            string result = "";
            string uri = "http://booking.example:8080/books4.php";

            string strXmlReq;
            //attach value reservation
            string p1Value = Locator;
            // XML Request
            strXmlReq = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"+
                        "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:tns=\"" + uri + "\" xmlns:types=\"" + uri + "/encodedTypes\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                        "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
                        "<tns:bookdetil>" +
                        "<kodebook xsi:type=\"xsd:string\">" + p1Value + "</kodebook>" +
                        "</tns:bookdetil>" +
                        "</soap:Body>" +
                        "</soap:Envelope>";

            HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);


            objHttpWebRequest.Headers.Add("SOAPAction", uri+"#bookdetil");
            objHttpWebRequest.ContentType = "text/xml;charset=\"utf-8\"";
            objHttpWebRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            objHttpWebRequest.Method = "POST";
            objHttpWebRequest.ContentLength = strXmlReq.Length;
            objHttpWebRequest.KeepAlive = true;
            objHttpWebRequest.ProtocolVersion = HttpVersion.Version11;
            objHttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; .NET CLR 1.1.4322; .NET CLR 2.0.50727";


            try
            {
                // This static setting applies to every connection the process creates afterwards,
                // not only to this request.
                System.Net.ServicePointManager.Expect100Continue = false;

                StreamWriter streamWriter = new StreamWriter(objHttpWebRequest.GetRequestStream());

                streamWriter.Write(strXmlReq);
                streamWriter.Close();
                var webResponse = objHttpWebRequest.GetResponse();

                Stream receiveStream = webResponse.GetResponseStream();
                // Pipes the stream to a higher level stream reader with the required encoding format.
                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader readStream = new StreamReader(receiveStream, encode);
                // Each read fills a fresh zeroed buffer of 256 chars, so after a short read the
                // unused tail is \0; cutting at the first \0 keeps only the characters actually
                // read.
                char[] read = new char[256];
                // Read 256 characters at a time.    
                int count = readStream.Read(read, 0, 256);

                while (count > 0)
                {
                    // Put the 256 characters into a string.
                    String str = new String(read);


                    int index = str.IndexOf("\0");
                    if (index > 0)
                    {
                        // This makes the string to ignore the rest of the characters till the end.
                        str = str.Remove(index, (str.Length - index));
                    }

                    result = result + str;

                    read = new char[256];
                    count = readStream.Read(read, 0, 256);
                }
            }
            catch (Exception)
            {
                result = "Error contacting server";
            }

            return result;
        } // END - GetData Method


        /// <summary>
        /// Builds a FlightDomestic SOAP envelope with locator as bookingCode and posts it to the
        /// address from cfg_server_ip and cfg_server_port. ContentLength is the UTF-8 byte count,
        /// set before the body is written. Send and receive failures each show their own message
        /// box and return null; on success the raw envelope text is returned for the caller to
        /// parse.
        /// </summary>
        private string CallWS(string locator) {

            string url = "http://" + cfg_server_ip + ":" + cfg_server_port + "/XML/GetReservationWS.asmx";

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml;charset=UTF-8";
            webRequest.Headers.Add("SOAPAction", "\"http://tempuri.org/FlightDomestic\"");

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope" +
                " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"" +
                " xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
                " <soap:Body>" +
                " <FlightDomestic xmlns=\"http://tempuri.org/\">" +
                " <bookingCode>" + locator + "</bookingCode>" +
                " </FlightDomestic>" +
                " </soap:Body>" +
                "</soap:Envelope>";

            byte[] data = new UTF8Encoding().GetBytes(request);
            webRequest.ContentLength = data.Length;

            try
            {
                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                UIHelper.Instance.ShowMessageBox("Error contacting IBE server : " + ex.Message);
                return null;
            }


            string response = null;

            try
            {
                // GetResponse also throws for an HTTP error status, so that case lands in this
                // catch too.
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
            {
                response = reader.ReadToEnd();
            }
            }
            catch (Exception ex)
            {
                UIHelper.Instance.ShowMessageBox("Error processing domestic PNR : " + ex.Message + "\nPlease check the domestic PNR booking code");
                return null;
            }

            return response;

        } // END - CallWS

        

        /// <summary>
        /// Same request pattern as CallWS, sent to the auto-invoice service at cfg_ittos_srv_ip
        /// with ResvUnit fixed at 1 and the given PNR code, customer number and sign-on. Failures
        /// show a message and return null, while an invalid URL throws from WebRequest.Create
        /// straight to the caller; the caller reads only TicketResult from the returned text.
        /// </summary>
        private string CallWS2(string custNo, string recloc, string signon)
        {

            string url = "http://" + this.cfg_ittos_srv_ip + "/WebServiceAutoInvoice/AutoInvoice.asmx";

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);

            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml;charset=UTF-8";
            webRequest.Headers.Add("SOAPAction", "\"http://tempuri.org/Ticket\"");

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope" +
                " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"" +
                " xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
                " <soap:Body>" +
                " <Ticket xmlns=\"http://tempuri.org/\">" +
                " <ResvUnit>" + "1" + "</ResvUnit>" +
                " <PNRCode>" + recloc + "</PNRCode>" +
                " <CustNo>" + custNo + "</CustNo>" +
                " <UserID>" + signon + "</UserID>" +
                " </Ticket>" +
                " </soap:Body>" +
                "</soap:Envelope>";

            byte[] data = new UTF8Encoding().GetBytes(request);
            webRequest.ContentLength = data.Length;

            try
            {
                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                UIHelper.Instance.ShowMessageBox("Error contacting ITTOS server for auto invoice : " + ex.Message);
                return null;
            }


            string response = null;

            try
            {
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    response = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                UIHelper.Instance.ShowMessageBox("Error processing ITTOS customer number for auto invoice : " + ex.Message + "\nPlease check ITTOS customer number in Invoice Remark (*DI)");
                return null;
            }

            return response;

        } // END - CallWS2

        /// <summary>
        /// Scans every node of the config file and, for each recognised element name, steps once to
        /// the next node and takes its text. Position and nesting are ignored, so for the string
        /// settings the last occurrence of a name wins, and unknown names are skipped. Addresses
        /// are trimmed and lower-cased, CustomerID is upper-cased, and the two flags can only
        /// become true.
        /// </summary>
        public void Init()
        {
            using (XmlReader reader = XmlReader.Create(cfg_filename))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        switch (reader.Name)
                        {
                            case "ServerIP":
                                if (reader.Read())
                                {
                                    this.cfg_server_ip = reader.Value.Trim().ToLower();
                                }
                                break;

                            case "ServerPort":
                                if (reader.Read())
                                {
                                    this.cfg_server_port = reader.Value.Trim().ToLower();
                                }
                                break;

                            case "IsAutoInvoice":
                                if (reader.Read())
                                {
                                    string tmp = reader.Value.Trim().ToLower();
                                    if (tmp.Equals("true"))
                                        this.cfg_auto_invoice = true;
                                }
                                break;

                            case "IsDebug":
                                if (reader.Read())
                                {
                                    string tmp = reader.Value.Trim().ToLower();
                                    if (tmp.Equals("true"))
                                        this.cfg_debug = true;
                                }
                                break;

                            case "IttosSrvIP":
                                if (reader.Read())
                                {
                                    this.cfg_ittos_srv_ip = reader.Value.Trim().ToLower();
                                }
                                break;

                            case "CustomerID":
                                if (reader.Read())
                                {
                                    this.cfg_cust_id = reader.Value.Trim().ToUpper();
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
