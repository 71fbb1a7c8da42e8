// The wide signed and unsigned integers that the TIME products (MUL_T_AI, MUL_T_AN) are
// computed in before their range checks.
global using IecSignedLarge = System.Int64;
global using IecUnsignedLarge = System.UInt64;
