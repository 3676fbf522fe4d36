/*
 * Combines two objects into a single key for hash-based collections; equality compares the objects
 * position by position with their own Equals, and the hash XORs their hash codes.
 */
namespace WindowsControlLibrary.Misc;

public sealed class HashKeyGenerator
{
    private object[] objects;

    public HashKeyGenerator(object Obj1, object Obj2)
    {
        objects = new object[2] { Obj1, Obj2 };
    }

    public override bool Equals(object Obj)
    {
        HashKeyGenerator hashKeyGenerator = Obj as HashKeyGenerator;
        for (var i = 0; i < hashKeyGenerator.objects.Length; i++)
            if (!objects[i].Equals(hashKeyGenerator.objects[i]))
                return false;
        return true;
    }

    public override int GetHashCode()
    {
        var num = 0;
        var array = objects;
        foreach (var obj in array)
            num ^= obj.GetHashCode();
        return num;
    }
}
