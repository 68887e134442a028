/*
 * Parses a person's position code into tokens and keeps the node's links to other nodes.
 * splitCodeToTokens normalizes the code to start with "0R", checks its alphabet, rewrites some
 * two-letter pairs as single lowercase letters, stores the result in nCode, then splits it after
 * each type letter. Each piece must be digits followed by one type letter; X, Z and a attach to
 * the preceding V, L, v or l token instead of starting a new one. TreeLink, NodeToken and
 * ExtraToken are plain data holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sugupuu
{
    public class PersonNode
    {
        public bool splitCodeToTokens(string code)
        {
            if (code == "")
                return false;
            // Normalization example: "3L" becomes "03L", then, lacking R, "0R3L"; a bare "0"
            // becomes "0R".
            code = code.Substring(0, 1) == "0" ? code : "0" + code;
            code = code == "0" ? "0R" : code;
            code = !code.Contains("R") ? "0R" + code.Substring(1) : code;
            System.Text.RegularExpressions.Regex p = new System.Text.RegularExpressions.Regex("^[0123456789RVLAEXZKMN]+$");
            if (!p.IsMatch(code))
                return false;
            code = code.Replace("AX", "a");
            code = code.Replace("VK", "v");
            code = code.Replace("LK", "l");
            code = code.Replace("KL", "l");
            code = code.Replace("K2", "2l");
            // M and N are treated as E from here on.
            code = code.Replace("M", "E");
            code = code.Replace("N", "E");
            // nCode is assigned before the tokens are checked, so it keeps the normalized code
            // even when parsing later returns false, and tokenL may then be partly filled.
            nCode = code;

            // Zero-width split after each type letter: "0R3L" gives "0R", "3L" and a trailing
            // empty piece, which is removed next.
            List<string> tokensL = System.Text.RegularExpressions.Regex.Split(code, "(?<=[RVLAEKXZalv])").ToList();
            int n = tokensL.Count;
            if (n == 0)
                return false;
            if (tokensL[n - 1] == "")
                tokensL.Remove(tokensL[n - 1]);

            tokenL = new List<NodeToken>();
            NodeToken token = null;
            string sType;
            string prevSType = "";
            int nr;
            string s = "";
            int len;
            for (int i = 0; i < tokensL.Count; i++)
            {
                s = tokensL[i];
                if (s != System.Text.RegularExpressions.Regex.Match(s, @"\d*[RVLAEXZalv]{1}").Value)
                    return false;
                len = s.Length;
                sType = s.Substring(len - 1);
                // R may appear only in the first token.
                if (sType == "R" && token != null)
                    return false;
                // A bare letter gets number 0 for R, X and Z, and 1 for the others.
                if (len == 1)
                    nr = (s == "R" || s == "X" || s == "Z") ? 0 : 1;
                else if (!int.TryParse(s.Substring(0, len - 1), out nr))
                    return false;
                if (sType == "X" || sType == "Z" || sType == "a")
                {
                    // An extension is rejected at the start, after an R or E, or after another
                    // extension, since prevSType then holds the extension's own type.
                    if (token == null || prevSType != "V" && prevSType != "L" && prevSType != "v" && prevSType != "l")
                        return false;
                    token.extraType = sType;
                    prevSType = sType;
                    token.extraNr = nr;
                    // The extension joins the previous token's text and number slots and adds no
                    // entry to tokenL.
                    token.tokenStr += s;
                    continue;
                }
                token = new NodeToken();
                token.tType = sType;
                prevSType = sType;
                token.tokenNr = nr;
                token.tokenStr = s;
                tokenL.Add(token);
            }
            return true;

        }

        public List<TreeLink> links = new List<TreeLink>();

        public List<NodeToken> tokenL = null;
        public string nCode = "";
    }

    public class TreeLink
    {
        public int nodeId;
        public int linkType;
        public int linkTypeNr;
    }
    public class NodeToken
    {
        public string tType = "";
        public int tokenNr;
        public string extraType = "";
        // extensions (X, Z, a) may have extra numbers
        public int extraNr;
        public string tokenStr = "";
    }

    public class ExtraToken
    {
        public string extraToken;
        public int extraNr;
    }
}
