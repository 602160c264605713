// Stand-in for the NativeShare plug-in: Share prints the subject and text that the phone's share
// sheet would get.
using System;

public class NativeShare
{
    private string subject;
    private string text;

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public void Share()
    {
        Console.WriteLine("[share] " + subject + "\n" + text);
    }
}
