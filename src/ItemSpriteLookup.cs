using System.Collections.Generic;
using Svelto.Context;

    internal sealed class ItemSpriteLookup: IWaitForFrameworkInitialization
    {
        [Svelto.IoC.Inject]
        internal CubeTypeDatabase ItemData { private get; set; }

        readonly Dictionary<ItemCategory, Dictionary<ItemSize, string>> _weaponSpritesNamesMap = new Dictionary<ItemCategory, Dictionary<ItemSize, string>>();
        
        public void OnFrameworkInitialized()
        {
            InitIconNamesMap();
        }

        public string GetSpriteName(ItemCategory category, ItemSize size)
        {
            var spriteName = string.Empty;
            // A missing category throws KeyNotFoundException from the indexer. A missing size
            // makes TryGetValue set spriteName to null, so the caller gets null, not an empty
            // string.
            _weaponSpritesNamesMap[category].TryGetValue(size, out spriteName); 
            return spriteName;
        }

        public string GetSpriteName(int category, int size)
        {
            return GetSpriteName((ItemCategory)category, (ItemSize)size);
        }

        public string GetSpriteName(ItemDescriptor descriptor)
        {
            return GetSpriteName(descriptor.itemCategory, descriptor.itemSize);
        } 

        public string GetSpriteName(int itemTypeId)
        {
            int category;
            int size;
            // The type id packs category and size, and it is split back into those two values
            // here.
            ItemUtility.DecodeItemTypeId(itemTypeId, out category, out size);
            return GetSpriteName(category, size);
        }

        void InitIconNamesMap()
        {
            foreach (var cubeTypeID in ItemData.GetCubeTypeIds())
            {
                var cubeTypeData = ItemData.GetCubeTypeData((CubeTypeID) cubeTypeID.ID);

                var descriptor = cubeTypeData.itemDescriptor;
                // Only activable items with a descriptor get an icon entry.
                if(descriptor == null || !descriptor.isActivable)
                    continue;

                var category = descriptor.itemCategory;
                var size = descriptor.itemSize;

                if (!_weaponSpritesNamesMap.ContainsKey(category))
                {
                    _weaponSpritesNamesMap.Add(category, new Dictionary<ItemSize, string>());
                }

                // The first item found for a category and size keeps its sprite name. Later ones
                // are ignored.
                if (!_weaponSpritesNamesMap[category].ContainsKey(size))
                {
                    _weaponSpritesNamesMap[category].Add(size, cubeTypeData.spriteName);
                }
            }

            // LaserCannon sprites are always overwritten after the scan. This indexer throws if no
            // activable LaserCannon item was found.
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Tiny] = StringTable2.GetString(462396503);
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Small] = StringTable2.GetString(462396514);
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Medium] = StringTable2.GetString(462394252);
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Large] = StringTable2.GetString(462394261);
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Huge] = StringTable2.GetString(462394303);
            _weaponSpritesNamesMap[ItemCategory.LaserCannon][ItemSize.Mega] = StringTable2.GetString(462394314);
        }
    }
