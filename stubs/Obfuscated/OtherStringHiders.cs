// Stand-ins for more of the obfuscated string hiders of the program that are not in the first
// commit, each called by one or a few files: Extension.S, etxtTranslation.tE1kD1vbB,
// StringResource.Get, ProtectedStrings.Get, EncodedStrings.Decode and BackgroundCShard.tE1kD1vbB
// (a number each), ManagedRuntime.ManagedProject.ToString (bytes) and ags.iie0JNxgVn (a field).
// They decode nothing: each gives back what it was handed, as text (the number; the bytes in hex;
// the field's own name).
using System;
using System.Globalization;

public static class Extension
{
    public static string S(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class etxtTranslation
{
    public static string tE1kD1vbB(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class StringResource
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class ProtectedStrings
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class EncodedStrings
{
    public static string Decode(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class BackgroundCShard
{
    public static string tE1kD1vbB(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

public static class ags
{
    public static readonly string iie0JNxgVn = "iie0JNxgVn";
}

namespace ManagedRuntime
{
    public static class ManagedProject
    {
        public static string ToString(byte[] hidden)
        {
            return BitConverter.ToString(hidden);
        }

        public static string ToString(byte[] hidden, int first, int second)
        {
            return BitConverter.ToString(hidden);
        }
    }
}

// StringDecryptor.Decrypt hides a string the same way; it decodes nothing either.
public static class StringDecryptor
{
    public static string Decrypt(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

// TickerChart_Auto_Obfuscation_Code.Black_TickerChart_Auto_Obfuscation() is an integrity call
// that some dialogs make first in their constructors; it does nothing.
public static class TickerChart_Auto_Obfuscation_Code
{
    public static void Black_TickerChart_Auto_Obfuscation()
    {
    }
}

// C.O[number] hides a string behind an indexer; it decodes nothing either: it gives back the
// number as text.
public static class C
{
    public sealed class HiddenTable
    {
        public object this[int id]
        {
            get { return id.ToString(CultureInfo.InvariantCulture); }
        }
    }

    public static readonly HiddenTable O = new HiddenTable();
}

// clsAmp._ampSig() is an integrity call that the streamers make first in their constructors; it
// does nothing.
public static class clsAmp
{
    public static void _ampSig()
    {
    }
}

// BearVsBull.tE1kD1vbB hides the formula utilities' strings; it decodes nothing: it gives back the
// number as text.
public static class BearVsBull
{
    public static string tE1kD1vbB(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}

// LanguageManager.Instance.ToStr(number, key) hides the chart settings' captions (in the
// namespace of the chart properties panels that call it, as the chart library names another
// LanguageManager); it decodes nothing: it gives back the number as text.
namespace TickerChartLive.Views.Controls.ChartProperties
{
    public sealed class LanguageManager
    {
        public static readonly LanguageManager Instance = new LanguageManager();

        public string ToStr(int id, int key)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

// Texts, TextNull, NCBCSR and CommonSR hide strings behind fields, as ags does; they decode
// nothing: each field gives back its own name.
public static class Texts
{
    public static readonly string YGJKXcMfBcSLtjBytLpbmmiRQYastfNeaZjPgaU = "YGJKXcMfBcSLtjBytLpbmmiRQYastfNeaZjPgaU";
    public static readonly string SxCzbdCtjYIsqauEbkgiUXHywaquvAusNeLH = "SxCzbdCtjYIsqauEbkgiUXHywaquvAusNeLH";
    public static readonly string ZenhCIMKaBzn = "ZenhCIMKaBzn";
    public static readonly string XrVucOLNzZxdiFPrCszrkajn = "XrVucOLNzZxdiFPrCszrkajn";
    public static readonly string zhwwCphjmVDS = "zhwwCphjmVDS";
    public static readonly string qJuRvngJOzc = "qJuRvngJOzc";
    public static readonly string ZirUQIhpNmJpkANaQZgsvvJe = "ZirUQIhpNmJpkANaQZgsvvJe";
}

public static class TextNull
{
    public static readonly string Text100 = "Text100";
    public static readonly string Text138 = "Text138";
    public static readonly string String85 = "String85";
    public static readonly string String89 = "String89";
    public static readonly string String160 = "String160";
}

public static class NCBCSR
{
    public static readonly string BuyOrder = "BuyOrder";
    public static readonly string SellOrder = "SellOrder";
}

public static class CommonSR
{
    public static readonly string SendButtonText = "SendButtonText";
    public static readonly string SendButtonText2 = "SendButtonText2";
    public static readonly string SendButtonText3 = "SendButtonText3";
    public static readonly string OpenSmartOrderDialogTitle = "OpenSmartOrderDialogTitle";
}

// DictionaryManager.GetString(r.io()) hides the Nordevio dialogs' strings: r, s, t, u and o hand
// out the hidden keys and DictionaryManager looks them up. They decode nothing: each key is the
// method's own name, and GetString gives back the key it was handed.
public static class DictionaryManager
{
    public static string GetString(string key)
    {
        return key;
    }
}

// The import/export handler's hiders: MtlBaseImporter gives back the text it was handed,
// MtlNopSte the number as text.
public static class MtlBaseImporter
{
    public static class MetaDataFactory
    {
        public static string atE37PF(string text)
        {
            return text;
        }
    }
}

public static class MtlNopSte
{
    public static class MetaDataFactory
    {
        public static string GG0xRbmN4(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

// The keys live in the Nordevio dialogs' namespace: a global r would clash with the alias r
// that other files declare.
namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public static class r
    {
        public static string hk() { return "hk"; }
        public static string ik() { return "ik"; }
        public static string im() { return "im"; }
        public static string @in() { return "in"; }
        public static string io() { return "io"; }
        public static string jk() { return "jk"; }
        public static string kj() { return "kj"; }
    }

    public static class s
    {
        public static string iw() { return "iw"; }
        public static string jk() { return "jk"; }
        public static string kk() { return "kk"; }
    }

    public static class t
    {
        public static string iw() { return "iw"; }
    }

    public static class u
    {
        public static string im() { return "im"; }
    }

    public static class o
    {
        public static string kj() { return "kj"; }
    }
}

// GlobalCode.EnsureStaticCLassInit() is a call the chart order markers make first in their
// constructors, as the integrity calls are; it does nothing.
public static class GlobalCode
{
    public static void EnsureStaticCLassInit()
    {
    }
}

// BarsPatternStrings.a(text, key[, shift]) stands for the hider `l.a` of the bars pattern drawing
// (its `l` clashes with a namespace `l` of the grid library, so that file names it through an
// alias); it decodes nothing: it gives back the text it was handed.
public static class BarsPatternStrings
{
    public static string a(string text, string key, int shift = 0)
    {
        return text;
    }
}

// TickerChartLivePackage.CheckP() is a check of the program's package (its licence) that the
// CYVIVEL order controls make first in their constructors. Its data and logic are not in the first
// commit, so no licence is found: the check refuses, as a licence check with no licence does.
public static class TickerChartLivePackage
{
    public static void CheckP()
    {
        throw new System.ComponentModel.LicenseException(typeof(TickerChartLivePackage));
    }
}
