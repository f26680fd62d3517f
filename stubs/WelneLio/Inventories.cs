// Stand-in for the maker's WelneLio library, which can't be had: only the inventory members that GeneratedCommon calls.
namespace WelneLio.Inventories
{
    public struct Identity
    {
        public readonly long Value;

        public Identity( long value )
        {
            Value = value;
        }
    }

    public interface IIdentifiable
    {
        Identity Id { get; }
    }

    public interface IInventory<T> where T : IIdentifiable
    {
        T GetItem( Identity id );
    }

    public enum InventoryItemChangedAction
    {
        Add,
        Remove,
        Update
    }

    public static class IdentityExtensions
    {
        public static Identity ToIdentity( this int id ) => new Identity( id );
        public static Identity ToIdentity( this long id ) => new Identity( id );
    }
}
