// Stand-in for the company's HTTP services: catalogue, prices, promised dates, orders (consult,
// create, modify, cancel), dispatches, referrals, GPS, promise origin and vehicle grouping.
using System.Text.Json.Nodes;

namespace Backend
{
    public partial class Store
    {
        readonly DateTime started = DateTime.Now;

        // ---------------------------------------------------------------- catalogue, dates, prices

        /// <summary>Catalogue of a project by category; each presentation comes once at list price and once per negotiated quota of the client.</summary>
        public object Catalogue(JsonNode b)
        {
            string soldTo = Parent(b.S("CodigoCliente"));
            if (Account(soldTo) == null) throw new Reply(404, "No se encontró el cliente para consultar sus productos.");
            object Pres(Product p, Presentation pr, string neg, double quota, string type) => new
            {
                codigo = pr.Code, tipo = pr.Type, descripcion = pr.Description, unidadMedida = pr.Unit, negociacion = neg,
                cantidadnegociacion = Num(quota), tiponegociacion = type, multiplo = pr.Multiple, nombreCombo = pr.ComboName,
                descCombo = pr.ComboDescription, nombre = p.Name, TextoComercial = pr.Text, PesoBruto = pr.GrossWeight,
                Combo = pr.Combo.Select(c => new { codigo = c.Code, nombre = c.Name, PesoBruto = c.GrossWeight, NumComp = c.Count }).ToList()
            };
            return D.Products.GroupBy(p => p.Category).Select(g => new
            {
                Category = g.Key,
                Products = g.Select(p => new
                {
                    presentaciones = p.Presentations.SelectMany(pr => new[] { Pres(p, pr, "", 0, "ESTANDAR") }
                        .Concat(D.Negotiations.Where(n => n.Client == soldTo && n.Code == pr.Code)
                            .Select(n => Pres(p, pr, n.Id, Math.Max(0, QuotaLeft(n)), n.Type)))).ToList(),
                    descripcion = p.Description, nombre = p.Name, p.IsCombo, IsWeber = false, QuantityProductsCombo = p.ComboCount
                }).ToList()
            }).ToList();
        }

        public object Dates(JsonNode b) => b.Items().Select(x =>
        {
            var (p, pr) = Find(x.S("ProductCode"));
            if (pr == null) throw new Reply(422, $"El producto {x.S("ProductCode")} no existe.");
            var plant = PlantFor(x.S("ShipTo"));
            return new
            {
                DeliveryDate = Day(Promise(plant, x.S("ShipCond") == "02")), PlantCode = plant.Code, CityType = plant.CityType,
                IdInView = x.S("IdInView"), TypeOfProduct = x.S("TypeOfProduct") ?? pr.Type, GrupoMaterial3 = p.Group, IdGrupoMaterial3 = p.GroupId
            };
        }).ToList();

        public object Prices(JsonNode b) => b.Items().Select(x =>
        {
            var (p, pr) = Find(x.S("ProductCode"));
            if (pr == null)
                return new { Status = "E", StatusMessage = $"El producto {x.S("ProductCode")} no tiene precio.", PriceResponseDet = new List<object>(), IdInView = x.I("IdInView") };
            var o = new Order { SoldTo = x.S("SoldToCode"), ShipTo = x.S("ShipToCode"), ShipCond = x.S("ShipCond"), UnloadType = x.S("UnloadType") };
            var l = new Line { Code = pr.Code, NegotiationId = x.S("NegotiationId") };
            Price(o, l);
            double qty = x.D("Quantity");
            var a = Amount(l.Unit, l.UnloadUnit, l.FreightUnit, l.IvaPct, qty);
            return new
            {
                Status = "OK", StatusMessage = "",
                PriceResponseDet = new List<object> { new { ProductCode = pr.Code.ToString(), UnitValue = l.Unit, UnitUnloadValue = l.UnloadUnit, TaxFlag = "X", Quantity = qty, BonificationFlag = "",
                    SubTotal = a.Net, Iva = a.Tax, TotalPrice = a.Total, DownloadPrice = a.Unload, Flete = a.Freight, ProductOfCombo = (object)null } },
                IdInView = x.I("IdInView")
            };
        }).ToList();

        public object Holidays() => holidays.OrderBy(d => d).Select((d, i) => new { Day = d.Day, Holiday = d, IdHoliday = i + 1, Month = d.Month, Year = d.Year }).ToList();

        public bool IsFestive(JsonNode b) => b.T("date") is DateTime d && !Working(d.Date);

        public object PayConditions() => D.PayConditions.Select(p => new { ConditionCode = p.Code, Condition = p.Name }).ToList();

        // ---------------------------------------------------------------- consult

        public object InfoOrders(JsonNode b)
        {
            string nit = b.S("Nit")?.Trim(), number = b.S("OrderNumber")?.Trim(), address = b.S("Address")?.Trim();
            DateTime? from = b.T("StartDate"), to = b.T("FinishDate"), deliveryFrom = b.T("StartDeliveryDate"), deliveryTo = b.T("FinalDeliveryDate");
            var q = D.Orders.Where(o => string.IsNullOrEmpty(nit) || o.Nit == nit);
            if (!string.IsNullOrEmpty(number)) q = q.Where(o => o.Number == number);
            else
            {
                if (!string.IsNullOrEmpty(address)) q = q.Where(o => o.ShipTo == address || o.SoldTo == address);
                if (from != null) q = q.Where(o => o.Created.Date >= from.Value.Date);
                if (to != null) q = q.Where(o => o.Created.Date <= to.Value.Date);
                // Orders picked up ("RETIRA") have no delivery day: they are found by number or month only.
                if (deliveryFrom != null || deliveryTo != null)
                    q = q.Where(o => !o.Pickup && o.Lines.Any(l => l.Delivery >= (deliveryFrom ?? DateTime.MinValue).Date && l.Delivery <= (deliveryTo ?? DateTime.MaxValue).Date));
            }
            return q.OrderByDescending(o => o.Created).ThenByDescending(o => o.Number)
                .Select(o => new { OrderNumber = o.Number, DateCreation = Iso(o.Created), ValueTotal = o.Lines.Sum(l => Amount(o, l).Total), Status = Status(o) }).ToList();
        }

        public object OrderDetails(string nit, string number, string clientCode) => D.Orders
            .Where(o => o.Number == number?.Trim() && (string.IsNullOrEmpty(nit) ? o.SoldTo == clientCode?.Trim() || o.ShipTo == clientCode?.Trim() : o.Nit == nit.Trim()))
            .Select(Detail).ToList();

        /// <summary>Orders for scheduling: the query string filters of GetOrdersOldComplementaryFilters.</summary>
        public object ComplementaryOrders(IQueryCollection q)
        {
            string V(string k) => q[k].ToString().Trim();
            bool F(string k) => bool.TryParse(V(k), out var v) && v;
            DateTime? from = ParseDate(V("InitDate")), to = ParseDate(V("FinalDate"));
            return D.Orders.Where(o =>
                    (V("Nit") == "" || o.Nit == V("Nit")) && (V("OrderNumber") == "" || o.Number == V("OrderNumber")) &&
                    (V("ClientCode") == "" || o.SoldTo == V("ClientCode") || o.ShipTo == V("ClientCode")) &&
                    (V("ShipToCode") == "" || o.ShipTo == V("ShipToCode")) && (V("IdPlant") == "" || o.Lines.Any(l => l.Plant == V("IdPlant"))) &&
                    (from == null || o.Created.Date >= from) && (to == null || o.Created.Date <= to) &&
                    (!F("OnlyAllowWithDrawBagOrders") || ScheduleAllowed(o)) &&
                    (!F("HasPendingQuantities") || o.Lines.Any(l => Tracking(o, l) is var t && t.Pending - t.Scheduled > 0)) &&
                    (V("OrderNumber") != "" || Status(o) != 0))
                .OrderByDescending(o => o.Created).Select(Detail).ToList();
        }

        bool ScheduleAllowed(Order o) => o.Pickup && o.Lines.All(l => Find(l.Code).Pr?.IsBag == true) && PlantOf(o.Lines.FirstOrDefault()?.Plant).Docks.Count > 0;

        object Detail(Order o)
        {
            var plant = PlantOf(o.Lines.FirstOrDefault()?.Plant);
            var amounts = o.Lines.Select(l => Amount(o, l)).ToList();
            int status = Status(o);
            double toSchedule = o.Lines.Sum(l => Tracking(o, l) is var t ? t.Pending - t.Scheduled : 0);
            return new
            {
                Cabecera = new
                {
                    PAYCONDITIONDESC = PayName(o.PayCondition), PURORDER = o.PurOrder ?? "", SHIPCONDDESC = o.Pickup ? "RETIRA" : "ENTREGA",
                    ORDERNETAMOUNT = amounts.Sum(a => a.Net), ORDERAMOUNT = amounts.Sum(a => a.Total), FLETEAMOUNT = amounts.Sum(a => a.Freight),
                    UNLOADAMOUNT = amounts.Sum(a => a.Unload), TAXAMOUNT = amounts.Sum(a => a.Tax),
                    SHIPTO = $"{Name(o.ShipTo)} - {A(Account(o.ShipTo), "DIRECCION1")}", SHIPTOCODE = o.ShipTo, SOLDTOCODE = o.SoldTo,
                    PAYCONDITION = o.PayCondition, OBSERVATIONS = o.Notes ?? "", UNLOADTYPE = o.UnloadType, UNLOADTYPEDESC = UnloadName(o.UnloadType),
                    CREDITSTATUSDESC = "Liberado", _OrderDate = Day(o.Created), SONUMBER = o.Number, IDCONDEXPEDITION = o.ShipCond,
                    TransactionType = "ZPED", BlockBy = "", PlantCodeParent = plant.Code, PlantNameParent = plant.Name, PlantCodeToScheduling = plant.Code,
                    GlobalStatus = status, ShowQualification = status is 3 or 6, ShowAgendaButton = ScheduleAllowed(o) && toSchedule > 0,
                    CanceledOrder = status == 0, IsCancelOrder = status == 0, Trips = o.Trips.Select(t => Trip(o, t)).ToList()
                },
                Detalles = o.Lines.Select(l => LineDetail(o, l)).ToList()
            };
        }

        object LineDetail(Order o, Line l)
        {
            var (p, pr) = Find(l.Code);
            var t = Tracking(o, l);
            var a = Amount(o, l);
            int pos = int.Parse(l.Pos);
            return new
            {
                NUMPOSITION = l.Pos, GROUPNUMPOSITION = new[] { pos }, PRODUCTCODE = l.Code.ToString(), PRODUCTDESC = pr?.Text ?? "",
                _DeliveryDate = Day(l.Delivery), SOLICITADO = l.Qty, PLANTCODE = l.Plant, PlantDescription = PlantOf(l.Plant).Name,
                UOMSALES = pr?.Unit, IdGrmater3 = p?.GroupId, ReasonReject = l.Reason ?? "", CancelConfirmed = l.Cancelled,
                VALTOTAL = a.Total, VALFLETE = a.Freight, VALNETO = a.Net, VALIVA = a.Tax, VALDESCARGUE = a.Unload,
                QuantityComboParent = 0, QuantityComboMultiplier = 0, QuantityPending = t.Pending - t.Scheduled, IsComboValid = false,
                IsCancelLine = l.Cancelled, ProductHash = l.Hash,
                StateTraking = new
                {
                    NoOrden = o.Number, PosOrden = pos, Desvio = 0, Devolucion = 0, Programado = t.Scheduled, Despachado = t.Dispatched,
                    Cargando = t.Loading, Entregado = t.Delivered, Cancelado = t.Cancelled, Pendiente = t.Pending, PendienteTotal = t.Pending,
                    Agendado = t.Scheduled, IsEdit = !l.Cancelled && t.Pending > 0
                },
                TrackingByProduct = o.Trips.Where(tr => tr.Items.Any(i => i.Pos == l.Pos)).Select(tr => new
                {
                    productCount = tr.Items.Where(i => i.Pos == l.Pos).Sum(i => i.Qty), officeDate = Day(tr.Date), officeHour = tr.Date.ToString("HH:mm", Inv),
                    remission = tr.Remission, plateVehicle = tr.Plate, trackingState = tr.Status, orderNumber = o.Number, isGps = tr.Gps, agent = tr.Agent
                }).ToList(),
                ComboDetails = new List<object>()
            };
        }

        object Trip(Order o, Trip t) => new
        {
            Placa = t.Plate, Remision = t.Remission, Fecha = Day(t.Date), Hora = t.Date.ToString("HH:mm", Inv), EstadoDespacho = t.Status,
            CodigoPedido = o.Number, AgenteServ = t.Agent ?? "", multiCliente = false, FechaEntrega = t.Status == 3 ? Day(t.Date) : "",
            HoraEntrega = t.Status == 3 ? t.Date.AddHours(2).ToString("HH:mm", Inv) : "", grupo = "", gps = t.Gps, conductor = t.Driver, planta = PlantOf(t.Plant).Name,
            Productos = t.Items.Select(i =>
            {
                var pr = Find(o.Lines.FirstOrDefault(l => l.Pos == i.Pos)?.Code ?? 0).Pr;
                return new { Codigo = pr?.Code.ToString(), descripcion = pr?.Text, cantidad = i.Qty, unidadMedida = pr?.Unit, posicion = i.Pos };
            }).ToList(),
            IdScheduling = t.ScheduleId, StartSchedulingDate = t.ScheduleId > 0 ? t.Date : (DateTime?)null, EndSchedulingDate = t.ScheduleId > 0 ? t.Date.AddHours(1) : (DateTime?)null
        };

        // ---------------------------------------------------------------- modify and cancel

        Order Editable(string number)
        {
            var o = OrderOf(number) ?? throw new Reply(404, $"No se encontró el pedido {number}.");
            if (Status(o) == 0) throw new Reply(421, $"El pedido {o.Number} está cancelado.");
            return o;
        }

        public object PromiseAndPrices(JsonNode b)
        {
            var o = Editable(b.S("NumberOrder"));
            var details = b.L("Details");
            var positions = new List<object>();
            var totals = new List<Amounts>();
            foreach (var l in o.Lines)
            {
                var (p, pr) = Find(l.Code);
                var d = details.FirstOrDefault(x => x.S("Position") == l.Pos);
                var t = Tracking(o, l);
                double moved = t.Delivered + t.Dispatched + t.Loading, qty = l.Cancelled ? Effective(o, l) : d?.D("Quantity") ?? l.Qty;
                if (!l.Cancelled && (qty <= 0 || qty < moved))
                    throw new Reply(422, $"La cantidad de {pr.Text} debe ser mayor a cero y no menor a la ya despachada ({Num(moved)}).");
                var a = Amount(l.Unit, l.UnloadUnit, l.FreightUnit, l.IvaPct, qty);
                totals.Add(a);
                var promise = Iso(Promise(PlantOf(l.Plant), o.Pickup));
                positions.Add(new
                {
                    NumPosition = l.Pos, ProductNumber = l.Code.ToString(), DeliveryDate = promise, DeliveryFormatDate = promise, DeliveryDateSpecified = true,
                    Description = pr.Text, Quantity = Num(qty), UOMSales = pr.Unit, ProductNumberCustomer = "", TextPosition = "", Plant = l.Plant,
                    IdGrupoMaterial3 = p.GroupId, UnitPrice = Num(l.Unit), UnitUnloadPrice = Num(l.UnloadUnit), UnloadType = o.UnloadType,
                    ReasonReject = l.Reason ?? "", UsuarioCreacion = "", IndicadorCombo = "", IsUpdate = false, IsCancel = l.Cancelled,
                    UpdateQuantity = false, UpdateDeliveryDate = false, CountLineDelivered = (int)t.Delivered, CountLinePending = (int)(qty - moved),
                    CountLineDispatched = (int)t.Dispatched, ProductHash = l.Hash,
                    Price = new { Material = l.Code.ToString(), Posicion = l.Pos, Neto = a.Net, Iva = a.Tax, Descargue = a.Unload, TotalValue = a.Total, Flete = a.Freight, ProductoCombo = (object)null },
                    TextosComerciales = new List<object>()
                });
            }
            var ship = Account(o.ShipTo);
            return new
            {
                Header = new
                {
                    Code = 200, Message = "", ContingencyStatus = 0, ContingencyMessage = "", OrderNumber = o.Number, PurchaseOrder = o.PurOrder ?? "",
                    OrderDate = Day(o.Created), SoldTo = o.SoldTo, ShipTo = o.ShipTo, DeliveryPreferenceDate = "", FreightTerms = o.ShipCond,
                    TextDescriptive = o.Notes ?? "", SalesDocCl = "ZPED", IdSaleOrg = "1000", IdText = "", Source = "APP", IdLang = "S",
                    CustomerID = o.SoldTo, PayCondition = o.PayCondition, TotalPrice = totals.Sum(a => a.Total), SubTotalPrice = totals.Sum(a => a.Net),
                    TaxPrice = totals.Sum(a => a.Tax), DownloadPrice = totals.Sum(a => a.Unload), TotalFlete = totals.Sum(a => a.Freight), CreadoPor = "",
                    Client = "", Company = "", WayToPay = PayName(o.PayCondition), TypeDownload = UnloadName(o.UnloadType),
                    DeliveryAddress = A(ship, "DIRECCION1"), Direction = A(ship, "DIRECCION1"), EmailUser = "", IsCancel = false,
                    OrderDateFormat = Iso(o.Created), IsApp = true
                },
                Positions = positions
            };
        }

        /// <summary>Applies edited quantities and dates; the line hash guards against editing a line changed meanwhile.</summary>
        public object ModifyOrder(JsonNode b)
        {
            var o = Editable(b.P("Header").S("OrderNumber"));
            var changes = new List<(Line Line, double Qty, DateTime Date)>();
            foreach (var x in b.L("Positions"))
            {
                var l = o.Lines.FirstOrDefault(y => y.Pos == x.S("NumPosition"));
                if (l == null || l.Cancelled) continue;
                var pr = Find(l.Code).Pr;
                if (x.S("ProductHash") != l.Hash)
                    return Modified(o, $"El producto {pr.Text} cambió mientras lo editabas. Consulta de nuevo el pedido.");
                double qty = double.TryParse(x.S("Quantity"), System.Globalization.NumberStyles.Float, Inv, out var q) ? q : l.Qty;
                var date = x.T("DeliveryDate")?.Date ?? l.Delivery;
                var t = Tracking(o, l);
                double moved = t.Delivered + t.Dispatched + t.Loading;
                if (qty <= 0 || qty < moved)
                    throw new Reply(421, $"La cantidad de {pr.Text} no puede ser menor a la ya despachada ({Num(moved)}).");
                var neg = Negotiation(o.SoldTo, l.Code, l.NegotiationId);
                if (neg != null && qty - l.Qty > QuotaLeft(neg))
                    throw new Reply(421, $"La cantidad de {pr.Text} supera el cupo negociado disponible ({Num(Math.Max(0, QuotaLeft(neg)))}).");
                if ((date != l.Delivery || qty > l.Qty) && date < Promise(PlantOf(l.Plant), o.Pickup))
                    throw new Reply(457, "");
                if (!Working(date)) throw new Reply(422, $"El {date:dd/MM/yyyy} no es un día hábil de entrega.");
                changes.Add((l, qty, date));
            }
            foreach (var (l, qty, date) in changes) { l.Qty = qty; l.Delivery = date; l.Hash = Hash(o, l); }
            return Modified(o, null);
        }

        public object CancelOrder(JsonNode b)
        {
            var o = Editable(b.S("NumberOrder"));
            bool all = b.B("IsCancelAll");
            var details = b.L("Details").Where(d => all || d.B("IsCancel")).ToList();
            var lines = all ? o.Lines.Where(l => !l.Cancelled).ToList()
                : details.Select(d => o.Lines.FirstOrDefault(l => l.Pos == d.S("Position") && !l.Cancelled)).Where(l => l != null).ToList();
            if (lines.Count == 0) throw new Reply(421, "No hay productos por cancelar en el pedido.");
            foreach (var l in lines)
            {
                var t = Tracking(o, l);
                var hash = details.FirstOrDefault(d => d.S("Position") == l.Pos)?.S("ProductHash");
                if (t.Delivered + t.Dispatched + t.Loading > 0)
                    throw new Reply(421, all ? "No es posible cancelar el pedido porque ya tiene despachos en curso o entregados."
                        : $"No es posible cancelar {Find(l.Code).Pr.Text} porque ya tiene despachos en curso o entregados.");
                if (!all && hash != null && hash != l.Hash)
                    throw new Reply(421, "El producto cambió mientras lo consultabas. Consulta de nuevo el pedido.");
            }
            foreach (var l in lines)
            {
                l.Cancelled = true;
                l.Reason = details.FirstOrDefault(d => d.S("Position") == l.Pos)?.S("ReasonReject") ?? b.S("ReasonReject") ?? "Z1";
                l.Hash = Hash(o, l);
                foreach (var t in o.Trips.Where(t => t.Status == 0)) t.Items.RemoveAll(i => i.Pos == l.Pos);
            }
            o.Trips.RemoveAll(t => t.Items.Count == 0);
            return Modified(o, null);
        }

        object Modified(Order o, string error)
        {
            var a = o.Lines.Select(l => Amount(o, l)).ToList();
            return new
            {
                SoNumber = o.Number, ErrorMessage = error, ValorNeto = a.Sum(x => x.Net), ValorNetoSpecified = true, Impuesto = a.Sum(x => x.Tax),
                ImpuestoSpecified = true, NewValueTotal = a.Sum(x => x.Total), ClientCode = o.SoldTo, Company = o.Nit,
                Detalles = o.Lines.Select(l =>
                {
                    var pr = Find(l.Code).Pr;
                    var total = Amount(o, l).Total;
                    return new
                    {
                        NumPosicion = l.Pos, CodMaterial = l.Code.ToString(), TextoPos = pr?.Text, UMVenta = pr?.Unit, FeEntrega = Day(l.Delivery),
                        FeEntregaSpecified = true, CantidadTotal = Tracking(o, l).Pending, IdPriorEntr = o.UnloadType, Importe = total,
                        ImporteSpecified = true, IdMoneda = "COP", NewValueLine = total, ProductHash = l.Hash
                    };
                }).ToList()
            };
        }

        // ---------------------------------------------------------------- place an order

        public object AddOrder(JsonNode b)
        {
            string soldTo = b.S("SoldToCode")?.Trim(), shipTo = b.S("ShipTo")?.Trim();
            var ship = Account(shipTo);
            if (Account(soldTo) == null || ship == null) throw new Reply(422, "La cuenta del pedido no existe.");
            if (D.PayConditions.All(p => p.Code != b.S("PayCondition"))) throw new Reply(422, "Selecciona una condición de pago válida.");
            var details = b.L("Details");
            if (details.Count == 0) throw new Reply(422, "El pedido no tiene productos.");
            var o = new Order
            {
                Number = (D.Orders.Select(x => long.Parse(x.Number)).DefaultIfEmpty(4500000000).Max() + 1).ToString(),
                Nit = A(ship, "NIT"), SoldTo = soldTo, ShipTo = shipTo, ShipCond = b.S("ShipCond") == "02" ? "02" : "01",
                PayCondition = b.S("PayCondition"), UnloadType = details[0].S("UnloadType") ?? "01", PurOrder = b.S("PurOrder") ?? "",
                Notes = b.S("SoNotes"), Receiver = b.S("OrderReceiver"), Email = b.S("EmailForSend"), Created = DateTime.Now
            };
            int pos = 10;
            foreach (var d in details)
            {
                var pr = Find(d.S("ProductCode")).Pr ?? throw new Reply(422, $"El producto {d.S("ProductCode")} no existe.");
                double qty = d.D("Quantity");
                if (qty <= 0) throw new Reply(422, $"La cantidad de {pr.Text} debe ser mayor a cero.");
                var plant = string.IsNullOrEmpty(d.S("PlantCode")) ? PlantFor(shipTo) : PlantOf(d.S("PlantCode"));
                var date = d.T("DeliveryDate")?.Date ?? Promise(plant, o.Pickup);
                if (date < Promise(plant, o.Pickup)) throw new Reply(457, "");
                if (!Working(date)) throw new Reply(422, $"El {date:dd/MM/yyyy} no es un día hábil de entrega.");
                var l = new Line { Pos = d.S("PosNumber") ?? pos.ToString(), Code = pr.Code, Qty = qty, Delivery = date, Plant = plant.Code, NegotiationId = d.S("NegotiationId") ?? "" };
                if (Negotiation(soldTo, l.Code, l.NegotiationId) == null) l.NegotiationId = "";
                Price(o, l);
                o.Lines.Add(l);
                pos += 10;
            }
            string Key(Order x) => string.Join(";", x.Lines.Where(l => !l.Cancelled).OrderBy(l => l.Code).Select(l => $"{l.Code}:{l.Qty}"));
            var duplicate = b.B("IsDuplicateOrder") ? null
                : D.Orders.FirstOrDefault(x => x.ShipTo == shipTo && x.Created.Date == DateTime.Today && Status(x) != 0 && Key(x) == Key(o));
            if (duplicate != null)
                return new
                {
                    SoNumber = (string)null, isDuplicateOrder = true, isValid = false, DuplicateSoNumber = duplicate.Number,
                    ErrorMessage = "Hoy ya registraste el pedido {0} con los mismos productos para esta dirección. ¿Deseas registrarlo de nuevo?", ShowAgendaButton = false
                };
            foreach (var g in o.Lines.Where(l => l.NegotiationId != "").GroupBy(l => l.NegotiationId))
            {
                var n = D.Negotiations.First(x => x.Id == g.Key);
                if (g.Sum(l => l.Qty) > QuotaLeft(n))
                    throw new Reply(421, $"La cantidad negociada supera el cupo disponible ({Num(Math.Max(0, QuotaLeft(n)))}).");
            }
            foreach (var l in o.Lines) l.Hash = Hash(o, l);
            D.Orders.Add(o);
            return new { SoNumber = o.Number, isDuplicateOrder = false, isValid = true, DuplicateSoNumber = (string)null, ErrorMessage = (string)null, ShowAgendaButton = ScheduleAllowed(o) };
        }

        public bool ShowsAgendaButton(JsonNode b) =>
            b.S("ShipCond") == "02" && b.L("Details").All(d => Find(d.S("ProductCode")).Pr?.IsBag == true) && PlantFor(b.S("ShipTo")).Docks.Count > 0;

        // ---------------------------------------------------------------- dispatches

        public object Referral(JsonNode b, string baseUrl)
        {
            string number = b.S("numberDocument")?.Trim();
            var order = D.Orders.FirstOrDefault(o => o.Trips.Any(t => t.Remission == number));
            if (string.IsNullOrEmpty(number) || order == null)
                return new { Code = 404, Message = $"No se encontró la remisión {number}.", Data = (object)null };
            return new { Code = 200, Message = "", Data = new { PdfUrl = $"{baseUrl}/files/remision/{number}.pdf", Metadata = new { DocumentoNumero = number, NitCliente = order.Nit } } };
        }

        public byte[] ReferralPdf(string number)
        {
            var o = D.Orders.FirstOrDefault(x => x.Trips.Any(t => t.Remission == number)) ?? throw new Reply(404, "Remisión no encontrada", true);
            var t = o.Trips.First(x => x.Remission == number);
            var lines = new List<string> { $"Pedido: {o.Number}", $"Cliente: {Name(o.ShipTo)} ({o.ShipTo})", $"Dirección: {A(Account(o.ShipTo), "DIRECCION1")}",
                $"Fecha: {t.Date:dd/MM/yyyy HH:mm}", $"Placa: {t.Plate}   Conductor: {t.Driver}", $"Planta: {PlantOf(t.Plant).Name}", "" };
            lines.AddRange(t.Items.Select(i => { var pr = Find(o.Lines.First(l => l.Pos == i.Pos).Code).Pr; return $"{i.Pos}  {pr.Text}  {Num(i.Qty)} {pr.Unit}"; }));
            return Pdf($"Remisión {number}", lines);
        }

        public object Gps(JsonNode b)
        {
            string plate = b.S("Placa")?.Trim(), address = b.S("Address")?.Trim();
            var found = D.Orders.Where(o => string.IsNullOrEmpty(address) || o.ShipTo == address || o.SoldTo == address)
                .SelectMany(o => o.Trips.Where(t => t.Plate == plate && t.Frames.Count > 0).Select(t => (Order: o, Trip: t)))
                .OrderBy(x => x.Trip.Status == 3).ThenByDescending(x => x.Trip.Date).FirstOrDefault();
            if (found.Trip == null) throw new Reply(404, $"No hay información de GPS para el vehículo {plate}.");
            var frames = found.Trip.Frames.Select(f => (Frame: f, Time: started.AddMinutes(f.Minutes))).OrderBy(f => f.Time).ToList();
            var (frame, time) = frames.LastOrDefault(f => f.Time <= DateTime.Now) is var last && last.Frame != null ? last : frames[0];
            var site = Account(found.Order.ShipTo);
            double lat = double.Parse(A(site, "ZZLATITUD_1"), Inv), lng = double.Parse(A(site, "ZZLONGITUD_1"), Inv);
            double km = 6371 * 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat - frame.Lat) * Math.PI / 360), 2) +
                Math.Cos(lat * Math.PI / 180) * Math.Cos(frame.Lat * Math.PI / 180) * Math.Pow(Math.Sin((lng - frame.Lng) * Math.PI / 360), 2)));
            return new
            {
                GPSObra = new { NombreObra = A(site, "NOMBRE"), Ubicacion = new { Latitud = lat, Longitud = lng } },
                GPSMixer = new { Ubicacion = new { Latitud = frame.Lat, Longitud = frame.Lng }, Fecha = time, Placa = plate },
                TiempoEstimado = $"{Math.Ceiling(km / 30 * 60)} min"
            };
        }

        // ---------------------------------------------------------------- minimum load

        public object PromiseOrigin(JsonNode b)
        {
            var h = b.P("Cabecera");
            string client = h.S("IdCliente")?.Trim();
            bool pickup = h.S("Incoterms") == "RET";
            var plant = PlantFor(client);
            var details = b.L("Detalles");
            return new
            {
                Cebecera = new
                {
                    // "S": the client may pick the order up, at a plant with loading docks.
                    IdCliente = client, ClienteRetira = plant.Docks.Count > 0 ? "S" : "N",
                    Cantidades = details.GroupBy(d => d.S("UMVenta")).Select(g => new
                    {
                        Um = g.Key, Discharge = (string)null,
                        CapacidadesTON = Find(g.First().S("CodMaterial")).Pr?.IsBag != false ? plant.BagCapacities : plant.BulkCapacities
                    }).ToList(),
                    Observacion = (object)null
                },
                Detalles = details.Select(d =>
                {
                    var p = Find(d.S("CodMaterial")).P;
                    return new { NumPosicion = d.I("NumPosicion"), IdCentro = plant.Code, IdGrupoMaterial3 = p?.GroupId, GrupoMaterial3 = p?.Group, FeEntrega = Promise(plant, pickup), Observacion = (object)null };
                }).ToList()
            };
        }

        /// <summary>
        /// Loads per dispatch date and kind (bags or bulk) go onto the largest vehicles first; the rest
        /// rides on the smallest vehicle that holds it, and is valid when it reaches the smallest
        /// capacity (the minimum load). Quantities in tons.
        /// </summary>
        public object VehicleGrouping(JsonNode b)
        {
            var bagCaps = b.L("BolRestriction").Select(x => (double)x).ToList();
            var bulkCaps = b.L("BulkRestriction").Select(x => (double)x).ToList();
            return b.L("ProductList").GroupBy(x => (Date: x.S("OrderDate"), Bag: Find(x.S("ProductCode")).Pr?.IsBag ?? x.S("ProductType")?.ToUpper() == "SACOS"))
                .OrderBy(g => g.Key.Date).Select(g =>
                {
                    double tons = R2(g.Sum(x => x.D("Quantity") * (Find(x.S("ProductCode")).Pr?.GrossWeight ?? x.D("PesoBruto")) / 1000));
                    var caps = (g.Key.Bag ? bagCaps : bulkCaps).Where(c => c > 0).OrderBy(c => c).ToList();
                    var vehicles = new List<object>();
                    bool valid = true;
                    double missing = 0;
                    if (caps.Count > 0 && tons > 0)
                    {
                        double min = caps[0], max = caps[^1], rest = tons;
                        object Vehicle(double load, double cap) => new
                        {
                            Percentage = Math.Round(load / cap * 100), PercentageStyle = R2(load / cap), RemainingAmount = R2(cap - load), SurplusAmount = 0,
                            MinimumQuantity = Num(min), MaximumQuantity = cap, VehicleType = (object)null, PercentageMin = Math.Round(min / cap * 100)
                        };
                        for (; rest > max; rest = R2(rest - max)) vehicles.Add(Vehicle(max, max));
                        missing = R2(Math.Max(0, min - rest));
                        valid = missing == 0;
                        vehicles.Add(Vehicle(rest, caps.First(c => c >= rest)));
                    }
                    return new
                    {
                        DispatchDate = g.Key.Date, TotalQuantity = tons, State = valid, TotalRemainingAmount = missing, TotalSurplusAmount = 0,
                        BolRestriction = bagCaps, BulkRestriction = bulkCaps,
                        ProductList = g.Select(x => new
                        {
                            ProductCode = x.S("ProductCode"), ProductName = x.S("ProductName"), OrderDate = x.S("OrderDate"), Quantity = x.D("Quantity"),
                            ProductType = x.S("ProductType"), Presentation = x.S("Presentation"), Description = x.S("Description"), Peso = x.D("Peso"),
                            PesoBruto = x.D("PesoBruto"), Multiplo = x.D("Multiplo")
                        }).ToList(),
                        VehicleList = vehicles, VehicleListTmp = new List<object>()
                    };
                }).ToList();
        }
    }
}
