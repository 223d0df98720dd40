using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using static LibraryShared.Cement.ViewModels.Domain.AccountCementViewModel;

namespace LibraryShared.Cement.ViewModels.Domain
{
    /// <summary>
    /// Bindable customer account. Every setter follows one rule: it returns early when the new
    /// value equals the stored one, so the screen only hears about real changes. Setting a property
    /// to the value it already has raises nothing. Anything that relies on a notification to
    /// refresh must therefore change the value, not just reassign it.
    /// </summary>
    public class AccountCementViewModel : LibraryShared.ViewModels.ViewModelBase
    {
        #region Variables

        /// <summary>
        /// This hides the backing field from the debugger, so only the public property shows when
        /// the object is inspected. The same attribute is on every field in this region, which
        /// keeps the debugger view free of duplicates.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string active = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string adviser = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string commercialAdviser = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string techAdviser = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string taxClassification = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string client = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string adviserCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string payCondCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string stateCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string postalCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string regionalCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string segmentCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string subsegmentCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string codTel = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string payCondition = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string coordinates = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string clientTypeDescription = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string desczLog = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string addresOne = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string direntens = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string direntgnl = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string emascom = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string emastec = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string state = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string hourCorte = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string aditionalHours = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string hrcteentzl = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string interlocutor = default!;

        /// <summary>
        /// For a bool, default! is simply false, so a new account starts out not marked as
        /// favorite.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isFavorite = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string msgtxtcte = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string municipality = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string nit = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string nitsd = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string nitsf = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name = default!;

        /// <summary>
        /// For an int, default! is zero, so a new account reports zero orders until this is set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int numberOfOrders = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ocreq = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string oumBag = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string parentCode = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ivaPercentage = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string quantityBagMin = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string regional = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string segment = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string subSegment = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string phoneComercialAdviser = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string phoneTechAdviser = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string phone = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string searchType = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string descType = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string invoiceAddresType = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string deliveryType = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string loadTypePerm = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string clientType = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string zlogistic = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string zlatitude = default!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string zlongitude = default!;

        #endregion

        #region Delegates

        /// <summary>
        ///     Delegado para la selección de una cuenta.
        /// </summary>
        public delegate Task AccountDelegate(AccountCementViewModel sender);

        #endregion

        #region Properties

        /// <summary>
        ///     Evento
        /// </summary>
        public event AccountDelegate Select;

        /// <summary>
        ///     - Active.
        ///     - Char(3).
        ///     - Campo para validar si el cliente esta activo o no.
        /// </summary>
        public string Active
        {
            // The field is initialised with default!, which leaves it null; the exclamation mark
            // only hides the nullable warning. Until a caller sets this property, it returns null
            // rather than an empty string, and the same holds for every string property here.
            get => active;
            set
            {
                // The comparison is ordinal, so a value that differs only in letter case or
                // trailing spaces counts as a change and is notified. Null and an empty string
                // also count as different, while null replaced by null does not. The other string
                // setters in this class compare the same way.
                if (string.Equals(active, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The field is stored before the notification is raised, so a listener that reads
                // Active inside its PropertyChanged handler already sees the new value. Swapping
                // these two lines would hand listeners the old value.
                active = value;
                // The name comes from nameof, so renaming the property keeps the notification and
                // the bindings that listen for it in step. Passing a literal string here would
                // silently stop bindings from updating after a rename.
                OnPropertyChanged(nameof(Active));
            }
        }

        /// <summary>
        ///     - Adviser.
        ///     - Char(40).
        ///     - Campo para ingresar el nombre del asesor.
        /// </summary>
        public string Adviser
        {
            get => adviser;
            set
            {
                if (string.Equals(adviser, value, StringComparison.Ordinal))
                {
                    return;
                }

                adviser = value;
                OnPropertyChanged(nameof(Adviser));
            }
        }

        /// <summary>
        ///     - CommercialAdviser.
        ///     - Char(40).
        ///     - Campo para ingresar el nombre del asesor comercial.
        /// </summary>
        public string CommercialAdviser
        {
            get => commercialAdviser;
            set
            {
                if (string.Equals(commercialAdviser, value, StringComparison.Ordinal))
                {
                    return;
                }

                commercialAdviser = value;
                OnPropertyChanged(nameof(CommercialAdviser));
            }
        }

        /// <summary>
        ///     - TechAdviser.
        ///     - Char(40).
        ///     - Campo para ingresar el nombre del asesor técnico.
        /// </summary>
        public string TechAdviser
        {
            get => techAdviser;
            set
            {
                if (string.Equals(techAdviser, value, StringComparison.Ordinal))
                {
                    return;
                }

                techAdviser = value;
                OnPropertyChanged(nameof(TechAdviser));
            }
        }

        /// <summary>
        ///     - TaxClassification.
        ///     - Char(4).
        ///     - Campo para asignar al cliente alguna clasificación fiscal.
        /// </summary>
        public string TaxClassification
        {
            get => taxClassification;
            set
            {
                if (string.Equals(taxClassification, value, StringComparison.Ordinal))
                {
                    return;
                }

                taxClassification = value;
                OnPropertyChanged(nameof(TaxClassification));
            }
        }

        /// <summary>
        ///     - Client.
        ///     - Char(12).
        ///     - Campo para indicar el código de cliente.
        /// </summary>
        public string Client
        {
            get => client;
            set
            {
                if (string.Equals(client, value, StringComparison.Ordinal))
                {
                    return;
                }

                client = value;
                OnPropertyChanged(nameof(Client));
            }
        }

        /// <summary>
        ///     - AdviserCode.
        ///     - Char(4).
        ///     - Campo para ingresar el código de asesor comercial.
        /// </summary>
        public string AdviserCode
        {
            get => adviserCode;
            set
            {
                if (string.Equals(adviserCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                adviserCode = value;
                OnPropertyChanged(nameof(AdviserCode));
            }
        }

        /// <summary>
        ///     - PayCondCode.
        ///     - Char(3).
        ///     - Campo que describe la condición de pago asignada a la cuenta.
        /// </summary>
        public string PayCondCode
        {
            get => payCondCode;
            set
            {
                if (string.Equals(payCondCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                payCondCode = value;
                OnPropertyChanged(nameof(PayCondCode));
            }
        }

        /// <summary>
        ///     - StateCode.
        ///     - Char(3).
        ///     - Campo para indicar el estado asociado al cliente.
        /// </summary>
        public string StateCode
        {
            get => stateCode;
            set
            {
                if (string.Equals(stateCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                stateCode = value;
                OnPropertyChanged(nameof(StateCode));
            }
        }

        /// <summary>
        ///     - PostalCode.
        ///     - Char(5).
        ///     - Campo para almacenar el código postal.
        /// </summary>
        public string PostalCode
        {
            get => postalCode;
            set
            {
                // The Char lengths in the summaries are not enforced by any setter. A postal code
                // longer than five characters, or any other over-long value, is stored and
                // notified as given.
                if (string.Equals(postalCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                postalCode = value;
                OnPropertyChanged(nameof(PostalCode));
            }
        }

        /// <summary>
        ///     - RegionalCode.
        ///     - Char(4).
        ///     - Campo para asignar la regional y la línea de atención de la línea a la que pertenece el cliente.
        /// </summary>
        public string RegionalCode
        {
            get => regionalCode;
            set
            {
                if (string.Equals(regionalCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                regionalCode = value;
                OnPropertyChanged(nameof(RegionalCode));
            }
        }

        /// <summary>
        ///     - SegmentCode.
        ///     - Char(10).
        ///     - Campo para indicar el segmento al qual pertenece el cliente.
        /// </summary>
        public string SegmentCode
        {
            get => segmentCode;
            set
            {
                if (string.Equals(segmentCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                segmentCode = value;
                OnPropertyChanged(nameof(SegmentCode));
            }
        }

        /// <summary>
        ///     - SubsegmentCode.
        ///     - Char(14).
        ///     - Campo para indicar el subsegmento al qual pertenece el cliente.
        /// </summary>
        public string SubsegmentCode
        {
            get => subsegmentCode;
            set
            {
                if (string.Equals(subsegmentCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                subsegmentCode = value;
                OnPropertyChanged(nameof(SubsegmentCode));
            }
        }

        /// <summary>
        ///     - CodTel.
        ///     - Decimal(12).
        ///     - Campo para ingresar el código del teléfono.
        /// </summary>
        public string CodTel
        {
            // The summary lists this field as Decimal(12), but it is kept as text exactly as
            // given. No parsing or number check happens here, so any string, including an empty
            // one, is accepted and notified.
            get => codTel;
            set
            {
                if (string.Equals(codTel, value, StringComparison.Ordinal))
                {
                    return;
                }

                codTel = value;
                OnPropertyChanged(nameof(CodTel));
            }
        }

        /// <summary>
        ///     - PayCondition.
        ///     - Char(10).
        ///     - Campo para indicar la condición de pago del cliente.
        /// </summary>
        public string PayCondition
        {
            get => payCondition;
            set
            {
                if (string.Equals(payCondition, value, StringComparison.Ordinal))
                {
                    return;
                }

                payCondition = value;
                OnPropertyChanged(nameof(PayCondition));
            }
        }

        /// <summary>
        ///     - Coordinates.
        ///     - Char(100).
        ///     - Campo para ingresar las coordenadas de la ubicación del cliente.
        /// </summary>
        public string Coordinates
        {
            get => coordinates;
            set
            {
                if (string.Equals(coordinates, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Coordinates, ZLatitude and ZLongitude are independent properties. Setting one
                // never updates the others, so a caller that changes the location has to keep them
                // consistent itself.
                coordinates = value;
                OnPropertyChanged(nameof(Coordinates));
            }
        }

        /// <summary>
        ///     - ClientTypeDescription.
        ///     - Char(50).
        ///     - Campo para ingresar una descripción para indicar el tipo de cliente.
        /// </summary>
        public string ClientTypeDescription
        {
            get => clientTypeDescription;
            set
            {
                if (string.Equals(clientTypeDescription, value, StringComparison.Ordinal))
                {
                    return;
                }

                clientTypeDescription = value;
                OnPropertyChanged(nameof(ClientTypeDescription));
            }
        }

        /// <summary>
        ///     - DesczLog.
        ///     - Char(25).
        ///     - Campo para ingresar una descripción para ubicar más facil a la cuenta que se esta registrando.
        /// </summary>
        public string DesczLog
        {
            get => desczLog;
            set
            {
                if (string.Equals(desczLog, value, StringComparison.Ordinal))
                {
                    return;
                }

                desczLog = value;
                OnPropertyChanged(nameof(DesczLog));
            }
        }

        /// <summary>
        ///     - AddresOne.
        ///     - Char(100).
        ///     - Campo para ingresar la dirección del cliente, este no es necesario si la dirección de entrega está asociada a
        ///     otra tabla.
        /// </summary>
        public string AddresOne
        {
            get => addresOne;
            set
            {
                if (string.Equals(addresOne, value, StringComparison.Ordinal))
                {
                    return;
                }

                addresOne = value;
                OnPropertyChanged(nameof(AddresOne));
            }
        }

        /// <summary>
        ///     - Direntens.
        ///     - Char(100).
        ///     - Campo para ingresar la dirección de la entrega relacionada con el cliente.
        /// </summary>
        public string Direntens
        {
            // The delivery address is stored separately from Direntgnl and AddresOne. Changing one
            // never copies into the others.
            get => direntens;
            set
            {
                if (string.Equals(direntens, value, StringComparison.Ordinal))
                {
                    return;
                }

                direntens = value;
                OnPropertyChanged(nameof(Direntens));
            }
        }

        /// <summary>
        ///     - Direntgnl.
        ///     - Char(100).
        ///     - Campo para ingresar la dirección principal que tiene el cliente.
        /// </summary>
        public string Direntgnl
        {
            get => direntgnl;
            set
            {
                if (string.Equals(direntgnl, value, StringComparison.Ordinal))
                {
                    return;
                }

                direntgnl = value;
                OnPropertyChanged(nameof(Direntgnl));
            }
        }

        /// <summary>
        ///     - Emascom.
        ///     - Char(40).
        ///     - Campo para ingresar el correo comercial.
        /// </summary>
        public string Emascom
        {
            get => emascom;
            set
            {
                if (string.Equals(emascom, value, StringComparison.Ordinal))
                {
                    return;
                }

                emascom = value;
                OnPropertyChanged(nameof(Emascom));
            }
        }

        /// <summary>
        ///     - Emastec.
        ///     - Char(40).
        ///     - Campo para ingresar el correo técnico del cliente.
        /// </summary>
        public string Emastec
        {
            get => emastec;
            set
            {
                if (string.Equals(emastec, value, StringComparison.Ordinal))
                {
                    return;
                }

                emastec = value;
                OnPropertyChanged(nameof(Emastec));
            }
        }

        /// <summary>
        ///     - State.
        ///     - Char(40).
        ///     - Campo para ingresar el departamento perteneciente al cliente.
        /// </summary>
        public string State
        {
            get => state;
            set
            {
                if (string.Equals(state, value, StringComparison.Ordinal))
                {
                    return;
                }

                state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        /// <summary>
        ///     - HourCorte.
        ///     - Char(2).
        ///     - Campo para indicar qué hora se debe aplicar a la entrega de los pedidos.
        /// </summary>
        public string HourCorte
        {
            get => hourCorte;
            set
            {
                if (string.Equals(hourCorte, value, StringComparison.Ordinal))
                {
                    return;
                }

                hourCorte = value;
                OnPropertyChanged(nameof(HourCorte));
            }
        }

        /// <summary>
        ///     - AditionalHours.
        ///     - Char(4).
        ///     - Campo para para indicar si se aplicarán horas adicionales a los pedidos.
        /// </summary>
        public string AditionalHours
        {
            get => aditionalHours;
            set
            {
                if (string.Equals(aditionalHours, value, StringComparison.Ordinal))
                {
                    return;
                }

                aditionalHours = value;
                OnPropertyChanged(nameof(AditionalHours));
            }
        }

        /// <summary>
        ///     - Hrcteentzl.
        ///     - Char(4).
        ///     - Info Adiciona.
        /// </summary>
        public string Hrcteentzl
        {
            get => hrcteentzl;
            set
            {
                if (string.Equals(hrcteentzl, value, StringComparison.Ordinal))
                {
                    return;
                }

                hrcteentzl = value;
                OnPropertyChanged(nameof(Hrcteentzl));
            }
        }

        /// <summary>
        ///     - Interlocutor.
        ///     - Char(30).
        ///     - Campo de responsable de pago.
        /// </summary>
        public string Interlocutor
        {
            get => interlocutor;
            set
            {
                if (string.Equals(interlocutor, value, StringComparison.Ordinal))
                {
                    return;
                }

                interlocutor = value;
                OnPropertyChanged(nameof(Interlocutor));
            }
        }

        /// <summary>
        ///     - IsFavorite.
        ///     - Boolean.
        ///     - Room.
        /// </summary>
        public bool IsFavorite
        {
            get => isFavorite;
            set
            {
                // Booleans are compared with ==, so a notification is raised only when the flag
                // actually flips.
                if (isFavorite == value)
                {
                    return;
                }

                isFavorite = value;
                OnPropertyChanged(nameof(IsFavorite));
            }
        }

        /// <summary>
        ///     - Msgtxtcte.
        ///     - Char(80).
        ///     - Campo para incluir los mensajes del cliente.
        /// </summary>
        public string Msgtxtcte
        {
            get => msgtxtcte;
            set
            {
                if (string.Equals(msgtxtcte, value, StringComparison.Ordinal))
                {
                    return;
                }

                msgtxtcte = value;
                OnPropertyChanged(nameof(Msgtxtcte));
            }
        }

        /// <summary>
        ///     - Municipality.
        ///     - Char(40).
        ///     - Campo para indicar el municipio al que pertenece el cliente.
        /// </summary>
        public string Municipality
        {
            get => municipality;
            set
            {
                if (string.Equals(municipality, value, StringComparison.Ordinal))
                {
                    return;
                }

                municipality = value;
                OnPropertyChanged(nameof(Municipality));
            }
        }

        /// <summary>
        ///     - NIT.
        ///     - Char(15).
        ///     - Campo para ingresar el NIT del cliente.
        /// </summary>
        public string NIT
        {
            get => nit;
            set
            {
                // The tax id is stored as given, with no trimming or format check. Ids that differ
                // only in surrounding spaces count as different values and are notified.
                if (string.Equals(nit, value, StringComparison.Ordinal))
                {
                    return;
                }

                nit = value;
                OnPropertyChanged(nameof(NIT));
            }
        }

        /// <summary>
        ///     - NITSD.
        ///     - Char(15).
        ///     - Campo para ingresar el NIT destinatario de mercancia.
        /// </summary>
        public string NITSD
        {
            get => nitsd;
            set
            {
                if (string.Equals(nitsd, value, StringComparison.Ordinal))
                {
                    return;
                }

                nitsd = value;
                OnPropertyChanged(nameof(NITSD));
            }
        }

        /// <summary>
        ///     - NITSF.
        ///     - Char(15).
        ///     - Campo para ingresar el NIT destinatario de factura.
        /// </summary>
        public string NITSF
        {
            get => nitsf;
            set
            {
                if (string.Equals(nitsf, value, StringComparison.Ordinal))
                {
                    return;
                }

                nitsf = value;
                OnPropertyChanged(nameof(NITSF));
            }
        }

        /// <summary>
        ///     - Name.
        ///     - Char(60).
        ///     - Campo de nombre de la cuenta.
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }

                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        ///     - NumberOfOrders.
        ///     - Int.
        ///     - Room.
        /// </summary>
        public int NumberOfOrders
        {
            get => numberOfOrders;
            set
            {
                // Only an actual change in the count raises a notification. Zero and negative
                // values are accepted, since nothing here restricts them.
                if (numberOfOrders == value)
                {
                    return;
                }

                numberOfOrders = value;
                OnPropertyChanged(nameof(NumberOfOrders));
            }
        }

        /// <summary>
        ///     - OCREQ.
        ///     - Char(40).
        ///     - Campo para ingresar el numero de la orden asociada al cliente.
        /// </summary>
        public string OCREQ
        {
            get => ocreq;
            set
            {
                if (string.Equals(ocreq, value, StringComparison.Ordinal))
                {
                    return;
                }

                ocreq = value;
                OnPropertyChanged(nameof(OCREQ));
            }
        }

        /// <summary>
        ///     - OumBag.
        ///     - Char(3).
        ///     - Campo para ingresar la unidad de medida.
        /// </summary>
        public string OumBag
        {
            get => oumBag;
            set
            {
                if (string.Equals(oumBag, value, StringComparison.Ordinal))
                {
                    return;
                }

                oumBag = value;
                OnPropertyChanged(nameof(OumBag));
            }
        }

        /// <summary>
        ///     - ParentCode.
        ///     - Char(4).
        ///     - Campo para indicar las líneas a las que pertenece el cliente.
        /// </summary>
        public string ParentCode
        {
            get => parentCode;
            set
            {
                if (string.Equals(parentCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                parentCode = value;
                OnPropertyChanged(nameof(ParentCode));
            }
        }

        /// <summary>
        ///     - IVAPercentage.
        ///     - Character(3).
        ///     - Campo para indicar el porcentaje del IVA.
        /// </summary>
        public string IVAPercentage
        {
            // The percentage is text, not a number. Nothing here converts it or checks its range.
            get => ivaPercentage;
            set
            {
                if (string.Equals(ivaPercentage, value, StringComparison.Ordinal))
                {
                    return;
                }

                ivaPercentage = value;
                OnPropertyChanged(nameof(IVAPercentage));
            }
        }

        /// <summary>
        ///     - QuantityBagMin.
        ///     - Decimal(8).
        ///     - Campo para  indicar la cantidad mínima de bolsas que el cliente puede llevar en su pedido.
        /// </summary>
        public string QuantityBagMin
        {
            // Although described as Decimal(8), the minimum bag quantity is stored as a string.
            // Nothing here parses it or enforces a minimum, so callers that need a number must
            // convert it themselves.
            get => quantityBagMin;
            set
            {
                if (string.Equals(quantityBagMin, value, StringComparison.Ordinal))
                {
                    return;
                }

                quantityBagMin = value;
                OnPropertyChanged(nameof(QuantityBagMin));
            }
        }

        /// <summary>
        ///     - Regional.
        ///     - Char(3).
        ///     - Campo para indicar la regional a la cual pertenece el cliente.
        /// </summary>
        public string Regional
        {
            get => regional;
            set
            {
                if (string.Equals(regional, value, StringComparison.Ordinal))
                {
                    return;
                }

                regional = value;
                OnPropertyChanged(nameof(Regional));
            }
        }

        /// <summary>
        ///     - Segment.
        ///     - Char(40).
        ///     - Campo descriptivo para indicar el segmento al cual pertenece el cliente.
        /// </summary>
        public string Segment
        {
            get => segment;
            set
            {
                if (string.Equals(segment, value, StringComparison.Ordinal))
                {
                    return;
                }

                segment = value;
                OnPropertyChanged(nameof(Segment));
            }
        }

        /// <summary>
        ///     - SubSegment.
        ///     - Char(50).
        ///     - Campo descriptivo para indicar el subsegmento al cual pertenece el cliente.
        /// </summary>
        public string SubSegment
        {
            get => subSegment;
            set
            {
                if (string.Equals(subSegment, value, StringComparison.Ordinal))
                {
                    return;
                }

                subSegment = value;
                OnPropertyChanged(nameof(SubSegment));
            }
        }

        /// <summary>
        ///     - PhoneComercialAdviser.
        ///     - Char(30).
        ///     - Campo para ingresar el teléfono del asesor comercial.
        /// </summary>
        public string PhoneComercialAdviser
        {
            get => phoneComercialAdviser;
            set
            {
                if (string.Equals(phoneComercialAdviser, value, StringComparison.Ordinal))
                {
                    return;
                }

                phoneComercialAdviser = value;
                OnPropertyChanged(nameof(PhoneComercialAdviser));
            }
        }

        /// <summary>
        ///     - PhoneTechAdviser.
        ///     - Char(30).
        ///     - Campo para ingresar el teléfono del asesor técnico.
        /// </summary>
        public string PhoneTechAdviser
        {
            get => phoneTechAdviser;
            set
            {
                if (string.Equals(phoneTechAdviser, value, StringComparison.Ordinal))
                {
                    return;
                }

                phoneTechAdviser = value;
                OnPropertyChanged(nameof(PhoneTechAdviser));
            }
        }

        /// <summary>
        ///     - Phone.
        ///     - Char(30).
        ///     - Campo para ingresar un número telefónico secunsario
        /// </summary>
        public string Phone
        {
            get => phone;
            set
            {
                if (string.Equals(phone, value, StringComparison.Ordinal))
                {
                    return;
                }

                phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        /// <summary>
        ///     - SearchType.
        ///     - Char(30).
        ///     - Campo para realizar la busqueda por una ruta específica.
        /// </summary>
        public string SearchType
        {
            get => searchType;
            set
            {
                if (string.Equals(searchType, value, StringComparison.Ordinal))
                {
                    return;
                }

                searchType = value;
                OnPropertyChanged(nameof(SearchType));
            }
        }

        /// <summary>
        ///     - DescType.
        ///     - Char(8).
        ///     - Campo para indicar el tipo de descuento a aplicar a los pedidos del cliente.
        /// </summary>
        public string DescType
        {
            get => descType;
            set
            {
                if (string.Equals(descType, value, StringComparison.Ordinal))
                {
                    return;
                }

                descType = value;
                OnPropertyChanged(nameof(DescType));
            }
        }

        /// <summary>
        ///     - InvoiceAddresType.
        ///     - Char(8).
        ///     - Campo para ingresar el tipo de dirección de entrega de factura.
        /// </summary>
        public string InvoiceAddresType
        {
            get => invoiceAddresType;
            set
            {
                if (string.Equals(invoiceAddresType, value, StringComparison.Ordinal))
                {
                    return;
                }

                invoiceAddresType = value;
                OnPropertyChanged(nameof(InvoiceAddresType));
            }
        }

        /// <summary>
        ///     - DeliveryType.
        ///     - Char(8).
        ///     - Campo para indicar la dirección de entrega.
        /// </summary>
        public string DeliveryType
        {
            get => deliveryType;
            set
            {
                if (string.Equals(deliveryType, value, StringComparison.Ordinal))
                {
                    return;
                }

                deliveryType = value;
                OnPropertyChanged(nameof(DeliveryType));
            }
        }

        /// <summary>
        ///     - LoadTypePerm.
        ///     - Char(10).
        ///     - Campo para indicar si se manejan cargues permanentes al cliente.
        /// </summary>
        public string LoadTypePerm
        {
            // The value is free text; nothing here limits it to a fixed set of codes.
            get => loadTypePerm;
            set
            {
                if (string.Equals(loadTypePerm, value, StringComparison.Ordinal))
                {
                    return;
                }

                loadTypePerm = value;
                OnPropertyChanged(nameof(LoadTypePerm));
            }
        }

        /// <summary>
        ///     - ClientType.
        ///     - Char(20).
        ///     - Campo para indicar el tipo de cliente.
        /// </summary>
        public string ClientType
        {
            get => clientType;
            set
            {
                if (string.Equals(clientType, value, StringComparison.Ordinal))
                {
                    return;
                }

                clientType = value;
                OnPropertyChanged(nameof(ClientType));
            }
        }

        /// <summary>
        ///     - ZLOGISTIC.
        ///     - Char(1).
        ///     - Campo para indicar si se expande la printipal información de logistica.
        /// </summary>
        public string ZLOGISTIC
        {
            get => zlogistic;
            set
            {
                // The summary describes a one-character field, but any string length is stored.
                // The comparison is ordinal and therefore case-sensitive, so changing only the
                // letter case still counts as a change.
                if (string.Equals(zlogistic, value, StringComparison.Ordinal))
                {
                    return;
                }

                zlogistic = value;
                OnPropertyChanged(nameof(ZLOGISTIC));
            }
        }

        /// <summary>
        ///     - ZLatitude.
        ///     - Char(40).
        ///     - Campo para ingresar la latitud de la ubicación del cliente.
        /// </summary>
        public string ZLatitude
        {
            get => zlatitude;
            set
            {
                if (string.Equals(zlatitude, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Latitude is kept as text with no parsing or range check. A value outside the
                // valid range for a latitude is still accepted.
                zlatitude = value;
                OnPropertyChanged(nameof(ZLatitude));
            }
        }

        /// <summary>
        ///     - ZLongitude.
        ///     - Char(40).
        ///     - Campo para ingresar la longitud de la ubicación del cliente.
        /// </summary>
        public string ZLongitude
        {
            get => zlongitude;
            set
            {
                if (string.Equals(zlongitude, value, StringComparison.Ordinal))
                {
                    return;
                }

                zlongitude = value;
                OnPropertyChanged(nameof(ZLongitude));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        ///     Invoca el evento <see cref="AccountDelegate" />
        /// </summary>
        public ICommand SelectAccountCommand => new DelegateCommand(() => { Select?.Invoke(this); });

        #endregion
    }
}
