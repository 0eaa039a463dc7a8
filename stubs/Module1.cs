// Stand-in for the string-protection helper of the program: it decodes nothing and hands back the text it is given.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
