// Stand-in for the engine's VArchive (the native 3D engine is absent): the overloads the scenario header
// writers use besides Do(int). A string is written as its UTF-8 byte count and bytes.
using System.Text;

public unsafe partial struct VArchive
{
    public void Do(float fValue)
    {
        Writer.Write(fValue);
    }

    public void Do(bool bValue)
    {
        Writer.Write(bValue);
    }

    public void Do(string pValue)
    {
        byte[] pBytes = Encoding.UTF8.GetBytes(pValue ?? "");
        Writer.Write(pBytes.Length);
        Writer.Write(pBytes);
    }
}
