/*
 * Wraps a 64-bit signed integer in a reference type that compares by value: Equals and == both
 * compare the stored number, and the ordering operators compare it directly. Implicit conversions
 * from int and long, and to long, let it mix with plain integers, while the narrowing conversion
 * to int must be explicit. Both outbound conversions turn a null reference into 0.
 */
using System;

public class LongInt
{
    private long mValue;

    public LongInt(int i) { mValue = i; }
    public LongInt(long l) { mValue = l; }

    public override bool Equals(object x)
    {
        if (x == null)
        {
            return false;
        }

        // typecast to LongInt, if other dataype specified
        LongInt li = x as LongInt;
        
        if (li == null)
        {
            return false;
        }

        return (this.mValue == li.mValue);
    }

    public override int GetHashCode()
    {
        // Keeps only the low 32 bits, so 4294967297 hashes to 1; equal values still give equal
        // hashes.
        return (int)this.mValue;
    }

    public override string ToString()
    {
        return this.mValue.ToString();
    }

    public static implicit operator LongInt(int i) { return new LongInt(i); }
    public static implicit operator LongInt(long l) { return new LongInt(l); }

    public static explicit operator int(LongInt li) 
    {
        if (li == null)
        {
            return 0;
        }

        // Keeps only the low 32 bits, so 2147483648 becomes -2147483648.
        return (int)li.mValue;
    }

    public static implicit operator long(LongInt li)
    {
        if (li == null)
        {
            return 0;
        }

        return li.mValue;
    }

    public static bool operator ==(LongInt x, LongInt y)
    {
        // if the exact same address
        if (Object.ReferenceEquals(x, y))
        {
            return true;
        }

        // if either one is null
        if (((object)x == null) || ((object)y == null))
        {
            return false;
        }

        // actual comparison
        return (x.mValue == y.mValue);
    }

    public static bool operator !=(LongInt x, LongInt y)
    {
        return !(x == y);
    }

    public static bool operator <(LongInt x, LongInt y)
    {
        // Unlike ==, this and the other ordering operators throw NullReferenceException on a null
        // operand.
        return (x.mValue < y.mValue);
    }

    public static bool operator >(LongInt x, LongInt y)
    {
        return (x.mValue > y.mValue);
    }

    public static bool operator <=(LongInt x, LongInt y)
    {
        return (x.mValue <= y.mValue);
    }

    public static bool operator >=(LongInt x, LongInt y)
    {
        return (x.mValue >= y.mValue);
    }
}
