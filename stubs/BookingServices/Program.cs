// Stand-in for the booking engine's FlightDomestic SOAP service and the back office's Ticket (auto
// invoice) SOAP service, written from the plug-in's calls. Bookings come from bookings.xml beside
// it; invoices are only counted, never printed. Listens on 127.0.0.1 only: port 10000, or the first argument.
using System.Net;
using System.Text;
using System.Xml.Linq;

XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
XNamespace tempuri = "http://tempuri.org/";
XDocument bookings = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "bookings.xml"));
List<string> invoices = new();
string port = args.Length > 0 ? args[0] : "10000";

HttpListener listener = new();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Booking engine and back office stand-in on http://127.0.0.1:{port}/");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    XDocument request = XDocument.Load(context.Request.InputStream);
    string call = context.Request.Url!.AbsolutePath + " " + context.Request.Headers["SOAPAction"];
    (int status, XElement body) = call switch
    {
        "/XML/GetReservationWS.asmx \"http://tempuri.org/FlightDomestic\"" => FlightDomestic(request),
        "/WebServiceAutoInvoice/AutoInvoice.asmx \"http://tempuri.org/Ticket\"" => Ticket(request),
        _ => (500, Fault("Unknown call " + call))
    };

    XElement envelope = new(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body));
    byte[] reply = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
    context.Response.StatusCode = status;
    context.Response.ContentType = "text/xml; charset=utf-8";
    context.Response.OutputStream.Write(reply);
    context.Response.Close();
}

// The booking is written with no whitespace between elements, as the plug-in reads it element after element.
(int, XElement) FlightDomestic(XDocument request)
{
    string code = request.Descendants(tempuri + "bookingCode").FirstOrDefault()?.Value.Trim() ?? "";
    XElement booking = bookings.Root!.Elements("FlightDomesticResult")
        .FirstOrDefault(b => string.Equals(b.Descendants("BookingCode").First().Value, code, StringComparison.OrdinalIgnoreCase));
    if (booking == null)
        return (500, Fault("Booking " + code + " not found"));

    XElement result = new(booking);
    foreach (XElement element in result.DescendantsAndSelf())
        element.Name = tempuri + element.Name.LocalName;
    return (200, new XElement(tempuri + "FlightDomesticResponse", result));
}

(int, XElement) Ticket(XDocument request)
{
    string pnr = request.Descendants(tempuri + "PNRCode").FirstOrDefault()?.Value.Trim() ?? "";
    if (pnr == "")
        return (200, new XElement(tempuri + "TicketResponse", new XElement(tempuri + "TicketResult", "NO PNR CODE GIVEN")));

    invoices.Add(pnr);
    return (200, new XElement(tempuri + "TicketResponse", new XElement(tempuri + "TicketResult", "SUCCESS NOT PRINTED:" + invoices.Count)));
}

XElement Fault(string message) =>
    new(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", message));
