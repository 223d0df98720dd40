/*
 * Prism event-aggregator event types. Those deriving from PubSubEvent<string> or PubSubEvent<bool>
 * carry a payload to subscribers; the rest are signals without data. Publishers and subscribers
 * are linked only by the class, so changing a payload type affects both sides.
 */
using Prism.Events;

namespace LibraryShared.Classes.Events
{
    public class ConsultOrderByNumberEvent : PubSubEvent<string>
    {
    }

    public class ViewOrdersEvent : PubSubEvent<string>
    {
    }

    public class NewOrderEvent : PubSubEvent
    {
    }

    public class ReloadOrderEvent : PubSubEvent
    {
    }

    public class UpdateNitSelected : PubSubEvent
    {
    }

    public class SelectHomeCementTabEvent : PubSubEvent
    {
    }

    public class SelectHomeWelronexeTabEvent : PubSubEvent
    {
    }

    public class SelectAddressTabEvent : PubSubEvent
    {
    }

    public class SyncAccountsListener : PubSubEvent<bool>
    {
    }

    public class SelectOrderQueryCementTabEvent : PubSubEvent
    {
    }

    public class SelectOrderPlaceCementTabEvent : PubSubEvent
    {
    }

    public class SelectOrderQueryWelronexeTabEvent : PubSubEvent
    {
    }

    public class SelectOrderPlaceWelronexeTabEvent : PubSubEvent
    {
    }
}
