/*
 * Holds one shop transaction: its type, the item and a timestamp. Type and item are fixed at
 * construction, and only the timestamp has a public setter.
 */
using System;
using System.Runtime.InteropServices;
using Mothership;

internal sealed class RobotShopTransaction
{
    private RobotShopTransactionType _transactionType;

    private ShopItem _item;

    private DateTime _timestamp;

    /// <summary>
    /// When the timestamp is omitted it is default(DateTime), so callers needing a real time must
    /// pass one or call SetTimestamp later.
    /// </summary>
    public RobotShopTransaction(RobotShopTransactionType transactionType, ShopItem item, [Optional] DateTime timestamp)
    {
        this.SetTransactionType(transactionType);
        this.SetItem(item);
        this.SetTimestamp(timestamp);
    }

    public RobotShopTransactionType GetTransactionType()
    {
        return this._transactionType;
    }

    private void SetTransactionType(RobotShopTransactionType value)
    {
        this._transactionType = value;
    }

    public ShopItem GetItem()
    {
        return this._item;
    }

    private void SetItem(ShopItem value)
    {
        this._item = value;
    }

    public DateTime GetTimestamp()
    {
        return this._timestamp;
    }

    public void SetTimestamp(DateTime value)
    {
        this._timestamp = value;
    }
}
