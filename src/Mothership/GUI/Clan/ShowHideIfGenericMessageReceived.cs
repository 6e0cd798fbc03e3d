/*
 * Shows or hides its own game object when a generic component message addressed to the configured
 * object name arrives through the signal chain.
 */
using Robocraft.GUI;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Clan
{
    public class ShowHideIfGenericMessageReceived : MonoBehaviour, IChainListener
    {
        [SerializeField] private string objectName;
        [SerializeField] private MessageType showMessageType;
        [SerializeField] private MessageType hideMessageType;

        public void Listen(object data)
        {
            // Payloads of any other type are ignored.
            if (data is GenericComponentMessage == false)
            {
                return;
            }

            GenericComponentMessage message = data as GenericComponentMessage;

            if (message.Target == objectName)
            {
                // Show is tested first, so if both types are set to the same value the object is
                // shown; other message types leave it unchanged.
                if (message.Message == showMessageType)
                {
                    gameObject.SetActive(true);
                }
                else if (message.Message == hideMessageType)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
