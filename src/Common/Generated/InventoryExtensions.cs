/*
 * Looks up inventory items by a typed Id or Id64 by wrapping the raw value in an Identity and
 * calling the inventory's own GetItem.
 */
namespace GeneratedCommon.CommonTypes
{
	using WelneLio.Inventories;

	public static class InventoryExtensions
	{
		public static T GetItem<T>(this IInventory<T> inventory, Id<T> id)
			where T : IIdentifiable
		{
			return inventory.GetItem(new Identity(id.Value));
		}

		public static T GetItem<T>(this IInventory<T> inventory, Id64<T> id)
			where T : IIdentifiable
		{
			return inventory.GetItem(new Identity(id.Value));
		}
	}
}
