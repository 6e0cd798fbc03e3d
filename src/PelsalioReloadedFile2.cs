/*
 * Masks listed words in chat text by building a letter trie from per-language resource files and
 * replacing matched spans with '~'. LoadRules must run before Filter does anything, because until
 * all three files load, Filter returns its input unchanged. ParsingNormal starts a recursive
 * NormalSearch at every position of the lowercased text, and that search records inclusive start
 * and end indices of each match. ApplyChange then overwrites those spans in the original string.
 * The toggle listener registered with LocalizationSettings can switch filtering off at runtime. A
 * small string container for the generic component data interface follows the filter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Authentication;
using LobbyServiceLayer;
using Robocraft.GUI;
using Svelto.Context;
using Svelto.Factories;
using Svelto.ServiceLayer;
using UnityEngine;
using Svelto.Command;
using Svelto.DataStructures;
using Svelto.IoC;


    internal sealed class ProfanityFilter : IWaitForFrameworkDestruction, IDependencyInjectable
    {
        private LocalizationSettings _localization;

        /// <summary>
        /// Subscription to the filter toggle happens in OnDependenciesInjected, so this must be set
        /// before that callback runs.
        /// </summary>
        [Svelto.IoC.Inject]
        internal LocalizationSettings Localization
        {
            private get { return _localization;}
            set { _localization = value; }
        }

        private Node _root;
        private string _originalString;
        /// <summary>
        /// Parallel lists: entry i of each holds the inclusive start and end index of one match, so
        /// both are always appended together.
        /// </summary>
        private List<int> _matchStarts = new List<int>();
        private List<int> _matchEnds = new List<int>();

        /// <summary>
        /// Substitution pairs read from the rules file: X is a character found in the input, Y is
        /// the trie key it may stand in for.
        /// </summary>
        private List<TwoDimensionKey> _rules = new List<TwoDimensionKey>();
        /// <summary>
        /// Characters skipped inside a word once a match has started.
        /// </summary>
        private List<char> _deletedLetters = new List<char>();

        private bool _active = true;
        private bool _loaded;
        private bool _initialized;

        public ProfanityFilter()
        {
        }

        void IDependencyInjectable.OnDependenciesInjected()
        {
            Localization.AddFilterToggleListener(OnFilterToggled);
        }

        /// <summary>
        /// Removes the same method group added in OnDependenciesInjected, so the listener is
        /// detached when the framework shuts down.
        /// </summary>
        void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
        {
            Localization.RemoveFilterToggleListener(OnFilterToggled);
        }

        /// <summary>
        /// One language value is first remapped to another. Each resource path is built as prefix +
        /// language + segment + language, with a different segment for each of the three files.
        /// </summary>
        public void LoadRules(string language)
        {
            if (language == StringTable2.GetString(462407860))
                language = StringTable2.GetString(462362997);

            string path = StringTable2.GetString(462362759) + language + StringTable2.GetString(462362799) + language;
            TextAsset rulesFile = Resources.Load<TextAsset>(path);

            path = StringTable2.GetString(462362759) + language + StringTable2.GetString(462362786) + language;
            TextAsset deletedFile = Resources.Load<TextAsset>(path);

            path = StringTable2.GetString(462362759) + language + StringTable2.GetString(462362805) + language;
            TextAsset wordsFile = Resources.Load<TextAsset>(path);

            // All three assets are required. If any is missing, the trie is left as it was and
            // Filter stays a pass-through.
            _loaded = wordsFile != null && rulesFile != null && deletedFile != null;

            if (_loaded)
            {
                ReadFile(wordsFile, rulesFile, deletedFile);
            }
            else
            {
                Utility.Console.Log(StringTable2.GetString(462362824));
            }

            // Set whether or not loading succeeded, so IsInitialized reports that loading was
            // attempted, not that it worked.
            _initialized = true;
        }

        public bool IsInitialized()
        {
            return _initialized;
        }

        private void ReadFile(TextAsset wordsFile, TextAsset rulesFile, TextAsset deletedFile)
        {
            // Clears the old trie, rules and deleted letters first, so calling LoadRules again
            // with another language replaces the data instead of merging into it.
            ResetParser();
            ReadWords(wordsFile);
            ReadRules(rulesFile);
            ReadDeletedLetters(deletedFile);
        }

        private void OnFilterToggled(bool active)
        {
            SetActive(active);
        }

        private void SetActive(bool active)
        {
            _active = active;
        }
        
        private void ResetParser()
        {
            _root = null;
            // The root's own key is never compared with input, because searches always start at
            // its children.
            _root = new Node('r');
            _originalString = string.Empty;
            _matchStarts.Clear();
            _matchEnds.Clear();

            _rules.Clear();
            _deletedLetters.Clear();
        }

        private void ReadWords(TextAsset file)
        {
            char[] split = { '\n', ',', '\r' };
            // Words may be separated by newlines or commas, and empty pieces are dropped, so no
            // zero-length word reaches AddWords.
            var stringlines = new List<string>(file.text.Split(split, System.StringSplitOptions.RemoveEmptyEntries));
            AddWords(stringlines);
        }

        private void ReadRules(TextAsset file)
        {
            if(file != null)
            {
                char[] split = { '\n' };
                var stringlines = new List<string>(file.text.Split(split, System.StringSplitOptions.RemoveEmptyEntries));
                foreach (string line in stringlines)
                {
                    // Only characters 0 and 2 are used. A line such as "a-b" yields X='a', Y='b',
                    // and any trailing '\r' after index 2 is ignored.
                    if (line.Length >= 3)
                    {
                        TwoDimensionKey key = new TwoDimensionKey(line[0], line[2]);
                        _rules.Add(key);
                    }
                }
            }
        }

        private void ReadDeletedLetters(TextAsset file)
        {
            if(file != null)
            {
                char[] split = { '\n' };
                var stringlines = new List<string>(file.text.Split(split, System.StringSplitOptions.RemoveEmptyEntries));
                foreach (string line in stringlines)
                {
                    // Empty lines were removed by the split, so line[0] always exists.
                    _deletedLetters.Add(line[0]);
                }
            }
        }
        
        /// <summary>
        /// Walks the trie letter by letter, reusing existing children and creating missing ones,
        /// and marks the node of each word's last letter as an end. Adding "ab" and then "abc"
        /// gives a→b(end)→c(end). Words are stored with their case unchanged, while Filter
        /// lowercases its input before matching.
        /// </summary>
        private void AddWords(List<string> wordList)
        {
            foreach (string word in wordList)
            {
                Node current = _root;
                for (int letter = 0; letter < word.Length; letter++)
                {
                    Node node = current.nodeList.Find(p => p.key.Equals(word[letter]));
                    if (node == null)
                    {
                        if (letter == word.Length - 1)
                        {
                            node = new Node(word[letter]);
                            node.end = true;
                            current.nodeList.Add(node);
                        }
                        else
                        {
                            node = new Node(word[letter]);
                            node.end = false;
                            current.nodeList.Add(node);
                        }
                    }
                    else
                    {
                        if (letter == word.Length - 1)
                        {
                            node.end = true;
                        }
                    }
                    current = node;
                }
            }
        }

        public string Filter(string str)
        {
            if (!_active || !_loaded)
                return str;

            _matchStarts.Clear();
            _matchEnds.Clear();
            _originalString = str;
            // Matching runs on the lowercased copy, but the spans are applied to the original
            // string held in _originalString.
            string temp = str.ToLower();
            ParsingNormal(ref temp);
            return ApplyChange();
        }

        private void ParsingNormal(ref string str)
        {
            for (int pointer = 0; pointer < str.Length; pointer++)
            {
                NormalSearch(ref str, pointer, pointer, false, _root, 0);
            }
        }

        /// <summary>
        /// canStart is false until the first letter of a word has matched. startpos is where the
        /// masked span begins, and count limits '*' wildcards to two along one search path.
        /// </summary>
        private void NormalSearch(ref string str, int pointer, int startpos, bool canStart, Node prenode, int count)
        {
            if (pointer >= str.Length) return;
            char ch = str[pointer];

            Node node;
            List<Node> temp = new List<Node>();

            // Only at string position 0 before a match: tries words stored with a leading space,
            // and rule substitutions for the first letter.
            if (pointer == 0 && !canStart)
            {
                Node n = _root.nodeList.Find(IsSpaceNode);
                if (n != null)
                {
                    NormalSearch(ref str, 0, 0, true, n, count);
                }
                List<TwoDimensionKey> keys = _rules.FindAll(p => p.X.Equals(ch));
                foreach (TwoDimensionKey key in keys)
                {
                   Node n2 = prenode.nodeList.Find(p => p.key.Equals(key.Y));
                    if (n2 != null)
                        temp.Add(n2);
                }
            }

            node = prenode.nodeList.Find(p => p.key.Equals(ch));

            // '*' acts as a wildcard for every child of the current node.
            if (ch == '*' && count < 2)
            {
                count++;
                foreach (Node n in prenode.nodeList)
                {
                    temp.Add(n);
                }
            }

            // A deleted letter inside a word is skipped: the search moves to the next character
            // but stays on the same trie node.
            if (_deletedLetters.Contains(ch) && canStart)
            {
                NormalSearch(ref str, pointer + 1, startpos, canStart, prenode, count);
            }
            else if (node == null && canStart)
            {
                if (pointer > 0)
                {
                    // A repeated letter stays on the same node, so "aab" can match the word "ab".
                    // If the node already ends a word, the span is recorded up to and including
                    // the repeat.
                    if (ch == str[pointer - 1])
                    {
                        if (prenode.end)
                        {
                            _matchStarts.Add(startpos);
                            _matchEnds.Add(pointer);
                        }
                        NormalSearch(ref str, pointer + 1, startpos, canStart, prenode, count);
                    }
                    else
                    {
                        // When there is no direct child, a rule pair lets this character continue
                        // the word through the child keyed Y.
                        List<TwoDimensionKey> keys = _rules.FindAll(p => p.X.Equals(ch));
                        foreach (TwoDimensionKey key in keys)
                        {
                            node = prenode.nodeList.Find(p => p.key.Equals(key.Y));
                            if (node != null)
                                temp.Add(node);
                        }
                    }
                }
            }
            else if (node != null)
            {
                temp.Add(node);
                if (pointer > 0 && ch == str[pointer - 1] && prenode.end)
                {
                    _matchStarts.Add(startpos);
                    _matchEnds.Add(pointer);
                    NormalSearch(ref str, pointer + 1, startpos, canStart, prenode, count);
                }
            }
            
            foreach (Node n in temp)
            {
                // The first candidate fixes startpos. A leading-space word starts its span one
                // position later, so the space itself is not masked.
                if (!canStart)
                {
                    canStart = true;
                    startpos = n.key == ' ' ? pointer + 1 : pointer;
                }

                // Each node that ends a word records a span, so "ab" and "abc" both produce
                // matches when reading "abc".
                if (n.end)
                {
                    _matchStarts.Add(startpos);
                    _matchEnds.Add(pointer);
                }
                NormalSearch(ref str, pointer + 1, startpos, canStart, n, count);
            }
        }

        private string ApplyChange(char newLetter = '\0')
        {
            string newString = _originalString;
            for(int i = 0; i < _matchStarts.Count; i++)
            {
                // Spans are inclusive: start 2 and end 5 give length 4, so "abXXXXc" becomes
                // "ab~~~~c". Each replacement has the same length as the text it removes, so later
                // indices stay valid.
                int length = _matchEnds[i] - _matchStarts[i] + 1;
                if (length > _originalString.Length)
                    length = _originalString.Length;
                if (length <= 0)
                    continue;
                newString = newString.Remove(_matchStarts[i], length);
                string replace;
                if (newLetter == '\0')
                    replace = new string('~', length );
                else
                    replace = new string(newLetter, length);
                newString = newString.Insert(_matchStarts[i], replace);
            }

            if(newLetter == '\0')
                newString = newString.Replace(StringTable2.GetString(462362868), string.Empty);

            return newString;
        }

        private static bool IsSpaceNode(Node obj)
        {
            return obj.key.Equals(' ');
        }
    }
    
    internal sealed class StringDataContainer : IGenericComponentDataContainer
    {
        private string url;
    
        public StringDataContainer(string url)
        {
            this.PackData(url);
        }

        /// <summary>
        /// Any type other than string clears the stored value instead of keeping it.
        /// </summary>
        public void PackData<T>(T arg)
        {
            if (typeof(T) == typeof(string))
            {
                url = arg as string;
            }
            else
            {
                url = string.Empty;
            }
        }

        public T UnpackData<T>()
        {
            if (typeof(T) == typeof(string))
            {
                // Reached only when T is string, so the conversion returns the stored value as the
                // requested type.
                T str = (T)System.Convert.ChangeType(url, typeof(T));
                return str;
            }
            else
            {
                // A non-string request clears the stored value as well as returning the type's
                // default.
                url = string.Empty;
                return default(T);
            }
        }
    }
