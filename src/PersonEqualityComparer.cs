/*
 * Two equality comparers for Person, used with LINQ Except and Intersect in Person.
 * PersonEqualityComparer treats records with the same pId as the same person.
 * PersonEqualityComparerData also requires seven data fields to match, and builds its hash from
 * those same fields.
 */
namespace Sugupuu
{
    using System.Collections.Generic;

    class PersonEqualityComparer : IEqualityComparer<Person>
    {
        public bool Equals(Person p1, Person p2)
        {
            // Two nulls are equal and a single null is not; otherwise only pId counts, so copies
            // with different names or dates still match.
            if (p2 == null && p1 == null)
                return true;
            else if (p1 == null || p2 == null)
                return false;
            else
                return p1.pId == p2.pId;
        }
        public int GetHashCode(Person p)
        {
            return p.pId.GetHashCode();
        }
    }
    class PersonEqualityComparerData : IEqualityComparer<Person>
    {
        public bool Equals(Person p1, Person p2)
        {
            if (p2 == null && p1 == null)
                return true;
            else if (p1 == null || p2 == null)
                return false;
            else
                return p1.pId == p2.pId && p1.name == p2.name && p1.birth == p2.birth && p1.gender == p2.gender &&
                    p1.code == p2.code && p1.rootRelation == p2.rootRelation && p1.relationsKey == p2.relationsKey && p1.rootPId == p2.rootPId;
        }
        public int GetHashCode(Person p)
        {
            // Mixes the same eight fields that Equals compares, so any two persons Equals accepts
            // get the same hash.
            int hash = 17;
            hash = hash * 23 + p.pId.GetHashCode();
            hash = hash * 23 + p.name.GetHashCode();
            hash = hash * 23 + p.birth.GetHashCode();
            hash = hash * 23 + p.gender.GetHashCode();
            hash = hash * 23 + p.code.GetHashCode();
            hash = hash * 23 + p.rootRelation.GetHashCode();
            hash = hash * 23 + p.rootPId.GetHashCode();
            hash = hash * 23 + p.relationsKey.GetHashCode();
            return hash;
        }
    }
}
