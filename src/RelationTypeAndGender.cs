namespace Sugupuu
{
    /// <summary>
    /// Relation type and gender
    /// </summary>
    public class RelationTypeAndGender
    {
        public int relType = 0;
        public string gender = "";
        public RelationTypeAndGender() { }
        public RelationTypeAndGender(int relType, string gender)
        {
            this.relType = relType;
            this.gender = gender;
        }
        /// <summary>
        /// 1 parent, 2 child, 3 partner, 4 ex-partner, 5 step-child, 6 step-parent 
        /// </summary>
        public string relationTypeToString()
        {
            string retStr = "";
            if (gender == "")
                retStr = relType == 1 ? "vanem" : relType == 2 ? "laps" : relType == 3 ? "abikaasa" : relType == 4 ? "eksabikaasa" : relType == 5 ? "kasulaps" : relType == 6 ? "kasuvanem" : "";
            else if (gender == "M")
                retStr = relType == 1 ? "isa" : relType == 2 ? "poeg" : relType == 3 ? "mees" : relType == 4 ? "eksmees" : relType == 5 ? "kasupoeg" : relType == 6 ? "kasuisa" : "";
            else if (gender == "N")
                retStr = relType == 1 ? "ema" : relType == 2 ? "tütar" : relType == 3 ? "naine" : relType == 4 ? "eksnaine" : relType == 5 ? "kasutütar" : relType == 6 ? "kasuema" : "";
            return retStr;
        }
        /// <summary>
        /// The letters set sort order inside relation keys: parent A, step-parent B, partner C,
        /// ex-partner D, child E, step-child F, anything else Z.
        /// </summary>
        public string relationTypeToKey()
        {
            if (relType == 1) return "A"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else if (relType == 6) return "B"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else if (relType == 3) return "C"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else if (relType == 4) return "D"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else if (relType == 2) return "E"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else if (relType == 5) return "F"; //vaja arvestada, et kui element on P4,P5 siis see on vahem eks ema-isa maha panemiseks
            else return "Z";
        }
    }
}
