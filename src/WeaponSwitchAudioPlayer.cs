using Svelto.Context;

    internal sealed class WeaponSwitchAudioPlayer: IWaitForFrameworkDestruction, IDependencyInjectable
    {
        private WeaponSwitchNotifier _weaponSwitchEvents;

        [Svelto.IoC.Inject]
        internal WeaponSwitchNotifier WeaponSwitchEvents
        {
            private get { return _weaponSwitchEvents;}
            set { _weaponSwitchEvents = value; }
        }
        
        /// <summary>
        /// _weaponSwitchEvents must already be set when this runs, or the call throws
        /// NullReferenceException.
        /// </summary>
        void IDependencyInjectable.OnDependenciesInjected()
        {
            // Subscribes once dependencies are injected, and unsubscribes on framework destruction
            // with the same method, so the removal matches.
            _weaponSwitchEvents.AddWeaponSwitchListener(OnCurrentWeaponCategoryChanged);
        }

        void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
        {
            _weaponSwitchEvents.RemoveWeaponSwitchListener(OnCurrentWeaponCategoryChanged);
        }
        
        void OnCurrentWeaponCategoryChanged(int id, ItemDescriptor newDescriptor)
        {
            // The id argument is not used; the sound depends only on the new descriptor's
            // category.
            var audioEventType = GetAudioEventTypeFromItemCategory(newDescriptor);
            // The sound is posted by event name, so the category mapping below alone decides which
            // sound plays.
            Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(audioEventType), Fabric.EventAction.PlaySound);
        }

        AudioFabricGameEvents GetAudioEventTypeFromItemCategory(ItemDescriptor descriptor)
        {
            // A null descriptor throws here before any sound is posted.
            switch (descriptor.itemCategory)
            {
                case ItemCategory.LaserCannon: return AudioFabricGameEvents.WeaponSwitch_Laser;
                case ItemCategory.NanoBeam: return AudioFabricGameEvents.WeaponSwitch_Nano;
                case ItemCategory.PlasmaCannon: return AudioFabricGameEvents.WeaponSwitch_Plasma;
                case ItemCategory.RailGun: return AudioFabricGameEvents.WeaponSwitch_Rail;
                case ItemCategory.TeslaRam: return AudioFabricGameEvents.WeaponSwitch_Tesla;
                case ItemCategory.Aeroflak: return AudioFabricGameEvents.WeaponSwitch_AeroFlak;
                case ItemCategory.RocketLauncher: return AudioFabricGameEvents.WeaponSwitch_RocketLauncher;
                case ItemCategory.Seeker: return AudioFabricGameEvents.WeaponSwitch_Seeker;
                case ItemCategory.Ion: return AudioFabricGameEvents.WeaponSwitch_IonDistorter;
                case ItemCategory.Chaingun: return AudioFabricGameEvents.WeaponSwitch_ChainGun;
                // Categories not listed fall back to the laser switch sound.
                default: return AudioFabricGameEvents.WeaponSwitch_Laser;
            }
        }
    }
