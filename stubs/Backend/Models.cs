// Stand-in for the company's HTTP services: the state the backend keeps, as read from data.json.
// Day offsets (…Days) are relative to the day the server starts; dates are computed at load.
using System.Text.Json.Nodes;

namespace Backend
{
    public partial class Data
    {
        public string AppVersion = "1.0.0";
        public bool MinLoadCheck = true;
        public List<App> Applications = new();
        public List<Company> Companies = new();
        public List<User> Users = new();
        public List<JsonObject> Accounts = new();
        public Dictionary<string, double> CreditLimits = new();
        public List<PayCondition> PayConditions = new();
        public List<Product> Products = new();
        public List<Negotiation> Negotiations = new();
        public List<Plant> Plants = new();
        public List<int> Holidays = new();
        public List<Order> Orders = new();
        public List<Invoice> Invoices = new();
        public List<Advance> Advances = new();
        public List<Reason> ComplaintReasons = new();
        public List<Complaint> Complaints = new();
        public List<Transport> Transport = new();
        public List<Booking> Bookings = new();
        public List<Zone> Zones = new();
        public List<Department> Departments = new();
        public List<City> Cities = new();
        public List<Locality> Localities = new();
        public List<Alert> Alerts = new();
        public List<Novelty> NoveltyAlerts = new();
    }

    public class App { public string Id, WebId, Name, Terms; public List<Role> Roles = new(); }
    public class Role { public int RoleId, SectionId; public string Name; }
    public class Company { public string Nit, Name; }
    public class User
    {
        public string UserId, Email, Password, Name, LastName, Phone, Document, CityName, Zone;
        public int CityId;
        public bool Disabled;
        public List<Access> Access = new();
    }
    public class Access { public string Nit; public Dictionary<string, List<int>> Roles = new(); }
    public class PayCondition { public string Code, Name; }

    public class Product
    {
        public string Name, Description, Category, Group, GroupId;
        public bool IsCombo;
        public int ComboCount;
        public List<Presentation> Presentations = new();
    }
    public class Presentation
    {
        public long Code;
        public string Type, Description, Unit, Multiple = "1", Text, ComboName, ComboDescription;
        public double GrossWeight, Price, Freight;
        public Dictionary<string, double> Unload = new();
        public List<ComboItem> Combo = new();
        public bool IsBag => string.Equals(Type, "Sacos", StringComparison.OrdinalIgnoreCase);
    }
    public class ComboItem { public long Code; public string Name; public double GrossWeight, Count; }
    public class Negotiation { public string Id, Client, Type; public long Code; public double Quota, Price; }

    public class Plant
    {
        public string Code, Name, CityType = "800";
        public List<string> Zones = new(), Docks = new();
        public int LeadDelivery, LeadPickup, CutoffHour = 14, ScheduleFrom = 6, ScheduleTo = 18;
        public List<double> BagCapacities = new(), BulkCapacities = new();
        public double Lat, Lng;
    }

    public class Order
    {
        public string Number, Nit, SoldTo, ShipTo, ShipCond, PayCondition, UnloadType, PurOrder, Notes, Receiver, Email;
        public int CreatedDays;
        public DateTime Created;
        public List<Line> Lines = new();
        public List<Trip> Trips = new();
        public bool Pickup => ShipCond == "02";
    }
    public class Line
    {
        public string Pos, Plant, NegotiationId = "", Reason, Hash;
        public long Code;
        public double Qty, Unit, UnloadUnit, FreightUnit, IvaPct;
        public int DeliveryDays;
        public DateTime Delivery;
        public bool Cancelled;
    }
    public class Trip
    {
        public string Remission, Plate, Driver, Agent, Plant, Hour = "08:00";
        public int DateDays, Status, ScheduleId;
        public DateTime Date;
        public bool Gps;
        public List<TripItem> Items = new();
        public List<Frame> Frames = new();
    }
    public class TripItem { public string Pos; public double Qty; }
    public class Frame { public double Lat, Lng; public int Minutes; }

    public class Invoice { public string Number, Client; public int EmittedDays, DueDays; public double Value; public bool Paid; }
    public class Advance { public string Client, Document; public int Days; public double Amount, Balance; }
    public class Reason { public int Id; public string Product, Category, Subject, ProductType, Level, Element; }
    public class Complaint
    {
        public string Id, Nit, Client, OrderNumber, Detail, Status, Phone, Email;
        public int ReasonId, CreatedDays, OrderDays;
        public DateTime Created, OrderDate;
    }

    public class Transport { public string Client; public List<Vehicle> Vehicles = new(); public List<Driver> Drivers = new(); }
    public class Vehicle { public string Plate, Trailer, EmptyWeight, Capacity, Configuration; public int Status; }
    public class Driver { public string Id, Name; public int Status; }
    public class Booking
    {
        public int Id, Days, Hour;
        public string Plant, SoldTo, ShipTo, Dock, Plate, Driver, DriverName, Trailer, UnloadType, Status;
        public DateTime Start, HeldUntil;
        public List<BookingItem> Items = new();
    }
    public class BookingItem { public string Order, Pos; public long Code; public double Qty; }

    public class Zone { public string Code, Description, Name; }
    public class Department { public int Id; public string Name; }
    public class City { public int Dept; public string Zip, Short, Name; public double Lat, Lng; }
    public class Locality { public string City, Zip, Name; }
    public class Alert { public int Id, Section, Type, StartDays, EndDays; public string Text, Image = "", Nit; }
    public class Novelty { public string Center, Zone, Product, Message; public int Days; public bool Priority; }

    public class Payment { public string Reference, Document, Nit, Url; public double Value; public int State = 3; public DateTime Date; }
}
