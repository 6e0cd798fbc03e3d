    internal sealed class MenuEventPoster
    {
        public MenuEventPoster()
        {
        }

        public void PostPrimaryEvent()
        {
            this.PostSFXEvent(StringTable2.GetString(462411374));
        }

        public void PostSecondaryEvent()
        {
            this.PostSFXEvent(StringTable2.GetString(462411381));
        }

        public void PostTertiaryEvent()
        {
            this.PostSFXEvent(StringTable2.GetString(462411165));
        }

        public void PostToggleEvent(bool hover)
        {
            string name;

            // Hovering and not hovering post two different sound events.
            if (hover)
            {
                name = StringTable2.GetString(462411169);
            }
            else
            {
                name = StringTable2.GetString(462411224);
            }

            this.PostSFXEvent(name);
        }

        private void PostSFXEvent(string eventName)
        {
            // Every sound goes through the shared Fabric event manager as a PlaySound event, named
            // by the string looked up from StringTable2.
            Fabric.EventManager.Instance.PostEvent(eventName, Fabric.EventAction.PlaySound);
        }
    }
