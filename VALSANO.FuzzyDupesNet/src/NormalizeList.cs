using System;
using System.Collections.Generic;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// Ordered list of Find/Replace rules (long form -> short form). Apply runs the rules in the
    /// order they were added, each on the result of the previous one.
    /// </summary>
    public class NormalizeList
    {
        private List<KeyValuePair<String, String>> rules;

        public NormalizeList(Int32 capacity)
        {
            this.rules = new List<KeyValuePair<String, String>>(capacity);
        }

        public Int32 Count
        {
            get { return this.rules.Count; }
        }

        public void Add(String find, String replace)
        {
            this.rules.Add(new KeyValuePair<String, String>(find ?? "", replace ?? ""));
        }

        public String Apply(String S)
        {
            foreach (var rule in this.rules)
            {
                // The editor adds new rules with an empty Find; they replace nothing.
                if (rule.Key.Length > 0)
                    S = S.Replace(rule.Key, rule.Value);
            }
            return S;
        }
    }
}
