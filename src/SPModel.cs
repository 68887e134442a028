namespace Sugupuu
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no member.
    /// </summary>
    public enum FilterOps { Union = 1, Intersect = 2, Except = 3 }; // 1 ühend, 2 läbilõige, 3 vahe
    public enum RelationOps { Chain = 1, Union = 2, Intersect = 3, Except = 4 }; //1 järjestik, 2 ühend, 3 läbilõige, 4 vahe
    public enum EnumRelations { HasParent = 1, HasChild = 2, HasPartner = 3, HadPartner = 4, HasStepChild = 5, HasStepParent = 6};
}
