/*
 * Defines the fixed set of global order states as static GlobalState instances. Each state pairs a
 * numeric id with a Spanish description, a color read from the application's resource dictionary,
 * and a StateImage string. GetStatesList returns all eight states in id order 0 to 7. The static
 * fields read Application.Current.Resources when the class is first initialized, so the class must
 * not be used before the application and its color resources are available.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace LibraryShared.Cement.Classes.Enums.ConsultOrder
{
    /// <summary>
    /// One order state's display data. Instances are shared through the static fields below, so
    /// changing a property on one changes it for every user of that state.
    /// </summary>
    public class GlobalState
    {
        public int StateId { get; set; }
        public string Description { get; set; }
        public Color Color { get; set; }
        public string StateImage { get; set; }

        /// <summary>
        /// Returning the id makes a state shown as text appear as its number, e.g. ON_WAY renders
        /// as "2".
        /// </summary>
        public override string ToString()
        {
            return StateId.ToString();
        }
    }

    public class OrderGlobalStateEnum
    {
        /// <summary>
        /// Builds a new list on every read, so callers may add or remove items in their copy
        /// freely. The GlobalState objects inside are still the shared static instances.
        /// </summary>
        public static List<GlobalState> GetStatesList
        {
            get
            {
                return new List<GlobalState>()
                {
                    CANCELED,
                    PENDING,
                    ON_WAY,
                    DELYVERED,
                    PARTLY_DELIVERED,
                    PARTLY_REMOVED,
                    REMOVED,
                    LOADING
                };
            }
        }

        /// <summary>
        /// The cast to Color assumes the "RejectedColor" resource holds a Color value; the other
        /// states make the same assumption for their keys.
        /// </summary>
        public static readonly GlobalState CANCELED = new GlobalState {
            StateId = 0,
            Description = "Cancelado",
            Color = (Color)Application.Current.Resources["RejectedColor"],
            StateImage = "\uE903"
        };

        public static readonly GlobalState PENDING = new GlobalState {
            StateId = 1,
            Description = "Pendiente",
            Color = (Color)Application.Current.Resources["GrayColor"],
            StateImage = "\uE907"
        };

        public static readonly GlobalState ON_WAY = new GlobalState
        {
            StateId = 2,
            Description = "En ruta",
            Color = (Color)Application.Current.Resources["AgileOptionColor"],
            StateImage = "\uE904"
        };

        /// <summary>
        /// DELYVERED and REMOVED share a color and StateImage and differ only in id and
        /// description.
        /// </summary>
        public static readonly GlobalState DELYVERED = new GlobalState
        {
            StateId = 3,
            Description = "Entregado",
            Color = (Color)Application.Current.Resources["GreenColor"],
            StateImage = "\uE902"
        };

        /// <summary>
        /// PARTLY_DELIVERED and PARTLY_REMOVED likewise share their color and StateImage.
        /// </summary>
        public static readonly GlobalState PARTLY_DELIVERED = new GlobalState {
            StateId = 4,
            Description = "Parcialmente entregado",
            Color = (Color)Application.Current.Resources["BlueColor"],
            StateImage = "\uE905"
        };

        public static readonly GlobalState PARTLY_REMOVED = new GlobalState
        {
            StateId = 5,
            Description = "Parcialmente Retirado",
            Color = (Color)Application.Current.Resources["BlueColor"],
            StateImage = "\uE905"
        };

        public static readonly GlobalState REMOVED = new GlobalState
        {
            StateId = 6,
            Description = "Retirado",
            Color = (Color)Application.Current.Resources["GreenColor"],
            StateImage = "\uE902"
        };

        public static readonly GlobalState LOADING = new GlobalState
        {
            StateId = 7,
            Description = "Cargando",
            Color = (Color)Application.Current.Resources["OrangeColor"],
            StateImage = "\uE906"
        };


    }
}
