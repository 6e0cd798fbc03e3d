/*
 * Manages the local player's ignore list through chat commands and service requests. After
 * dependencies are injected, it registers three chat commands whose handlers ignore a player, stop
 * ignoring one and list the ignored names. It then loads the initial list from the server, and it
 * unregisters the same command keys when the framework is destroyed. Both command handlers check
 * the local set before sending anything. A valid answer to a friend-ignore or unignore request
 * replaces the whole set with the server's copy and raises an alert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed partial class FriendListController : IWaitForFrameworkDestruction, IDependencyInjectable
{
    /// <summary>
    /// Starts empty with a case-insensitive comparer. The initial load and each valid ignore or
    /// unignore answer replace the reference, after which lookups use the received set's own
    /// comparer.
    /// </summary>
    private HashSet<string> ignoreList = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    [Inject]
    internal IServiceRequestFactory RequestFactory
    {
        get;
        private set;
    }

    [Inject]
    internal PartyInviteChannel ChatCommands
    {
        get;
        private set;
    }

    [Inject]
    internal ServiceRequestFactory Server
    {
        get;
        private set;
    }

    [Inject]
    internal IAlertManager Notifications
    {
        get;
        private set;
    }

    [Inject]
    internal ServiceRequestFactory Invites
    {
        private get;
        set;
    }

    [Inject]
    internal IPopupFactory Popups
    {
        private get;
        set;
    }

    [Inject]
    internal CommandFactory ContainerBuilder
    {
        private get;
        set;
    }

    public void OnDependenciesInjected()
    {
        // Each handler receives the command's argument text. The same key strings must be passed
        // to UnregisterInterfaceCallback in OnFrameworkDestroyed.
        this.ChatCommands.RegisterInterfaceCallback(
            "undo",
            PartyInviteChannel.ChannelSettings.ChannelMode.Command,
            Localization.Get("action.undo.ignore"),
            this.IgnorePlayer,
            0,
            int.MaxValue);

        this.ChatCommands.RegisterInterfaceCallback(
            "forget",
            PartyInviteChannel.ChannelSettings.ChannelMode.Command,
            Localization.Get("mainmenu.deleteplayer.title"),
            this.UnignorePlayer,
            0,
            int.MaxValue);

        this.ChatCommands.RegisterInterfaceCallback(
            StringTable2.Get(462396249),
            PartyInviteChannel.ChannelSettings.ChannelMode.Command,
            Localization.Get(StringTable2.Get(462396264)),
            this.ShowIgnoreList,
            0,
            int.MaxValue);

        ((IServiceRequestFactory)this.Server).Create<CategoryListRequest>()
            .SetAnswer(
                new ServiceAnswer<HashSet<string>>(
                    (HashSet<string> ignored) =>
                    {
                        // A successful load swaps in the received set as is. On failure the list
                        // keeps its current contents and the error is logged remotely and to the
                        // console.
                        this.ignoreList = ignored;
                    },
                    this.HandleNormalFailure))
            .Execute();
    }

    public void OnFrameworkDestroyed()
    {
        // These keys mirror the three registrations in OnDependenciesInjected; a key changed there
        // must be changed here too.
        this.ChatCommands.UnregisterInterfaceCallback("undo");
        this.ChatCommands.UnregisterInterfaceCallback("forget");
        this.ChatCommands.UnregisterInterfaceCallback(StringTable2.Get(462396249));
    }

    public bool IsIgnored(string playerName)
    {
        // The name is upper-cased before lookup, so "player1" matches a stored "PLAYER1" even in a
        // case-sensitive set. A null name throws.
        return this.ignoreList.Contains(playerName.ToUpper());
    }

    private void HandleNormalFailure(ServiceBehaviour failBehaviour)
    {
        // Logs the failure remotely and to the console; no alert or popup is raised.
        RemoteLogger.LogErrorDetails(failBehaviour.errorTitle, failBehaviour.errorBody, null, null);
        Utility.Console.LogError(failBehaviour.errorTitle + ": " + failBehaviour.errorBody, true);
    }

    private bool IgnorePlayer(string input)
    {
        // Returns false only for null or empty input. Every other path returns true, including the
        // self and duplicate errors reported through the chat channel.
        if (string.IsNullOrEmpty(input))
        {
            return false;
        }

        // Only the first space-separated word is used, so "Player1 please" targets "Player1".
        string playerName = input.Split(' ')[0];

        // Both sides are lower-cased, so "PLAYER1" matches a username "player1".
        if (playerName.ToLower() == Authentication.User.Instance().Username.ToLower())
        {
            // Cannot ignore players with the same Username as you
            this.ChatCommands.OnInterfaceError("Cannot ignore self");
            return true;
        }

        // The duplicate check is local, so an already-ignored name sends nothing to the server.
        if (this.ignoreList.Contains(playerName.ToUpper()))
        {
            this.ChatCommands.OnInterfaceError("Already ignored player");
            return true;
        }

        // Starts the request chain with a zero failure count and a fresh view model.
        this.AttemptIgnorePlayer(0, playerName, new LoginManagerViewModel());
        return true;
    }

    private void AttemptIgnorePlayer(int failureCount, string playerName, LoginManagerViewModel viewModel)
    {
        // Sends one ConfigRequest carrying the failure count and view model. The answer goes to
        // HandleIgnorePlayerResponse with the player name captured by the lambda, and a failure is
        // reported without retrying.
        ConfigRequest request = ((IServiceRequestFactory)this.Invites).Create<ConfigRequest>();
        request.Inject(new ServiceRequestData(failureCount, viewModel));
        request.SetAnswer(
            new ServiceAnswer<ConfigResponse>(
                (ConfigResponse answer) =>
                {
                    this.HandleIgnorePlayerResponse(answer.error, answer.friends, playerName, answer.totalCount);
                    // When the answer sets liveData, the whole attempt is sent again from a zero
                    // failure count. This repeats for as long as answers keep that flag set.
                    if (answer.liveData)
                    {
                        this.AttemptIgnorePlayer(0, playerName, new LoginManagerViewModel());
                    }
                },
                (ServiceBehaviour failBehaviour) => this.HandleIgnorePlayerResponseFailure(failBehaviour, playerName)));
        request.Execute();
    }

    private void ConfirmIgnoreFriend(string playerName)
    {
        // Asks for confirmation with a popup. Confirming looks the player up through SearchFriend,
        // and cancelling runs an empty handler, so nothing is sent.
        string title = Localization.Get(StringTable2.Get(462396127));
        string body = Localization.Get(StringTable2.Get(462396132));
        string confirmLabel = Localization.Get(StringTable2.Get(462407479));
        string cancelLabel = Localization.Get(StringTable2.Get(462406325));

        ErrorDialogData dialogData = new ErrorDialogData(
            title,
            body,
            confirmLabel,
            cancelLabel,
            () =>
            {
                this.SearchFriend(playerName);
            },
            OnIgnoreCancelled);

        this.Popups.Show(dialogData);
    }

    private void SearchFriend(string playerName)
    {
        ((IServiceRequestFactory)this.Invites).Create<IFriendInviteRequest, string>(playerName)
            .SetAnswer(
                new ServiceAnswer<IList<Friend>>(
                    (IList<Friend> friends) =>
                    {
                        this.IgnoreFriend(playerName);
                    },
                    this.HandleFriendListFailure))
            .Execute();
    }

    private void HandleFriendListFailure(ServiceBehaviour failBehaviour)
    {
        // Attaches a no-op alternative action with a localized label before reporting, so the
        // reported failure carries a second choice that does nothing.
        failBehaviour.SetAlternativeBehaviour(
            OnAlternativeChosen,
            StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462406325)));
        ErrorReporter.Report(failBehaviour);
    }

    private void IgnoreFriend(string playerName)
    {
        ((IServiceRequestFactory)this.Server).Create<IgnoreFriendRequest, string>(playerName)
            .SetAnswer(
                new ServiceAnswer<ISessionInfo>(
                    (ISessionInfo answer) =>
                    {
                        if (answer.IsValid)
                        {
                            this.ignoreList = answer.ignoreList;
                            this.Notifications.OnAlert(StringTable2.Get(462395915));
                        }
                        else
                        {
                            this.ChatCommands.OnInterfaceError(answer.errorMessage);
                        }
                    },
                    this.HandleIgnoreFriendFailure))
            .Execute();
    }

    private void HandleIgnorePlayerResponseFailure(ServiceBehaviour failBehaviour, string playerName)
    {
        ErrorReporter.Report(failBehaviour);
    }

    private void HandleIgnoreFriendFailure(ServiceBehaviour failBehaviour)
    {
        // Error code 5 gets a plain out-of-date alert instead of the standard report; every other
        // code is reported.
        if (failBehaviour.errorCode == 5)
        {
            this.Notifications.OnAlert("Client Out Of date");
        }
        else
        {
            ErrorReporter.Report(failBehaviour);
        }
    }

    private bool UnignorePlayer(string input)
    {
        // Mirrors IgnorePlayer's parsing and return values. Input must be non-empty, the first
        // word is the name, and a name not in the local set is rejected before any request.
        if (string.IsNullOrEmpty(input))
        {
            return false;
        }

        string playerName = input.Split(' ')[0];
        if (!this.ignoreList.Contains(playerName.ToUpper()))
        {
            this.ChatCommands.OnInterfaceError("Not ignoring player");
            return true;
        }

        ((IServiceRequestFactory)this.Server).Create<UnIgnorePlayerRequest, string>(playerName)
            .SetAnswer(
                new ServiceAnswer<ISessionInfo>(
                    this.OnUnignoreAnswer,
                    ErrorReporter.Report))
            .Execute();

        return true;
    }

    private void OnUnignoreAnswer(ISessionInfo answer)
    {
        // Same valid and invalid handling as the friend-ignore answer, with a fixed removal alert.
        if (answer.IsValid)
        {
            this.ignoreList = answer.ignoreList;
            this.Notifications.OnAlert("Player removed");
        }
        else
        {
            this.ChatCommands.OnInterfaceError(answer.errorMessage);
        }
    }

    private void HandleUnignoreFailure(ServiceBehaviour failBehaviour)
    {
        ErrorReporter.Report(failBehaviour);
    }

    private bool ShowIgnoreList(string input)
    {
        // The argument is ignored and the method always returns true. Names follow the localized
        // header and one space, joined by ", ", so a set of X and Y gives "<header> X, Y". The
        // order is whatever order the set enumerates in.
        if (this.ignoreList.Count > 0)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Localization.Get("system_message.worldchat.get_ignored_list"));
            stringBuilder.Append(' ');

            // This flag suppresses the separator before the first name only.
            bool first = true;
            foreach (string name in this.ignoreList)
            {
                if (!first)
                {
                    stringBuilder.Append(", ");
                }
                else
                {
                    first = false;
                }

                stringBuilder.Append(name);
            }

            this.Notifications.OnAlert(stringBuilder.ToString());
        }
        else
        {
            this.Notifications.OnAlert(Localization.Get("system_message.worldchat.ignorelist_is_empty"));
        }

        return true;
    }

    /// <summary>
    /// These empty handlers serve as the dialog's cancel action and the failure's alternative
    /// action, so choosing either does nothing more.
    /// </summary>
    private static void OnIgnoreCancelled()
    {
    }

    private static void OnAlternativeChosen()
    {
    }
}
