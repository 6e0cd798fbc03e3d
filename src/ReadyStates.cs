    [ProtoBuf.ProtoContract]
    internal sealed class ReadyStates: System.IComparable
    {
        public enum ReadyState {Invited, Ready, InQueue, InBattle}

        /// <summary>
        /// ProtoMember numbers identify fields in serialized data, so changing them breaks reading
        /// data that was already stored.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public readonly string Name;

        /// <summary>
        /// Current status of the player
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public ReadyState Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [ProtoBuf.ProtoMember(3)]
        public CommanderAvatarDependency Avatar
        {
            get { return _commanderAvatar; }
            set { _commanderAvatar = value; }
        }
            
        [ProtoBuf.ProtoMember(4)]
        public CommanderImageDependency Image
        {
            get { return _commanderCustomAvatar; }
            set { _commanderCustomAvatar = value; }
        }

        [ProtoBuf.ProtoMember(5)]
        public long JoinTime
        {
            get { return _joinTime; }
            set { _joinTime = value; }
        }

        /// <summary>
        /// Parameterless constructor used by protobuf-net when deserializing.
        /// </summary>
        [System.Obsolete("This is used by protobuf and should not otherwise be used")]
        public ReadyStates()
        {

        }

        public ReadyStates(string username, ReadyState status, CommanderAvatarDependency avatar, CommanderImageDependency customAvatar, long joinTime)
        {
            this.Name = username;

            _status = status;
            _commanderAvatar = avatar;
            _commanderCustomAvatar = customAvatar;
            _joinTime = joinTime;
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before any instance.
            if (obj == null) return 1;
            // Only exact ReadyStates instances are comparable. Subclasses or other types throw.
            if (obj.GetType() != typeof(ReadyStates))
                throw new System.ArgumentException(StringTable2.GetString(462363550));

            ReadyStates otherReadyStates = obj as ReadyStates;
            // Negated, so higher states sort first: InBattle, InQueue, Ready, Invited. Equal
            // states are then ordered by Name.
            int compareValue = -this.Status.CompareTo(otherReadyStates.Status);
            if (compareValue == 0)
                return this.Name.CompareTo(otherReadyStates.Name);

            return compareValue;
        }

        ReadyState _status;
        private CommanderAvatarDependency _commanderAvatar;
        private CommanderImageDependency _commanderCustomAvatar;
        long _joinTime;
    }
