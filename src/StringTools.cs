/*
 * Static string helpers sharing one logger. They cover padding numbers, blank tests, a structural
 * e-mail check, and formatting a DateTime as text. Others make text usable as a file name, replace
 * umlauts, ß and non-breaking spaces, format without throwing, and parse date or date-time text
 * tolerantly into a DateTime. Each method runs inside a tracer scope, and the replacement helpers
 * log their input and output. The combined removal variants first turn newlines into a literal
 * backslash-n and then call EntferneUmlaute and/or EntferneSonderzeichen; like those, they return
 * an empty string for null.
 */
using System;
using System.Globalization;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common {
    public class StringTools {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(StringTools));

        /// <summary>
        /// Left-aligns the invariant-culture number and pads it with spaces to width; a result
        /// already wider than width is returned as it is, never cut. Example: number -42 with width
        /// 6 gives "-42" followed by 3 blanks.
        /// </summary>
        static public string FormatNumberStringPadRight(int number, int width) {
            using (LogManager.GetTracer(Logger)) {
                string res = number.ToString(CultureInfo.InvariantCulture).Trim();
                string blanks = new string(' ', Math.Max(0, width - res.Length));
                return res + blanks;
            }
        }

        /// <summary>
        /// Null, empty and strings that Trim reduces to nothing all count as blank; for example, a
        /// single space gives Trim().Length == 0 and so true.
        /// </summary>
        public static bool IsNullOrWhitespace(string s) {
            using (LogManager.GetTracer(Logger)) {
                if (string.IsNullOrEmpty(s)) {
                    return true;
                }
                return s.Trim().Length == 0;
            }
        }

        static public bool CheckEmailAddress(string address) {
            using (LogManager.GetTracer(Logger)) {
                if (!string.IsNullOrEmpty(address)) {
                    if (address.Contains("@")) {
                        // Splits on every '@', so only the text between the first and the second
                        // '@' is treated as the domain.
                        string[] arr = address.Split('@');
                        // An '@' at the start or at the end leaves an empty part, and the check
                        // fails.
                        if (arr[0].Length > 0 && arr[1].Length > 0) {
                            string right = arr[1];
                            if (right.Contains(".")) {
                                string[] arr2 = right.Split('.');
                                // The top level is the text after the last dot, and the label
                                // before the first dot must have at least two characters. Example:
                                // the domain "ab.c.de" splits into ["ab","c","de"], giving
                                // topLevel "de"; both have length 2, and 2 ≤ 4, so the address is
                                // accepted.
                                string topLevel = arr2[arr2.Length - 1];
                                if (arr2[0].Length > 1 && topLevel.Length > 1) {
                                    if (topLevel.Length <= 4) {
                                        return true;
                                    } else {
                                        Logger.Warn("Emailaddress check failed: top level domain length needs to be <=3");
                                    }
                                } else {
                                    Logger.Warn("Emailaddress check failed: domain is wrong");
                                }
                            } else {
                                Logger.Warn("Emailaddress check failed: address does not conatain '.'");
                            }
                        } else {
                            Logger.Warn("Emailaddress check failed: '@' at wrong position");
                        }
                    } else {
                        Logger.Warn("Emailaddress check failed: address does not contain '@'");
                    }
                }
                // Null or empty input returns false without a warning; every other failure logs
                // one warning naming the step that failed.
                return false;
            }
        }

        /// <summary>
        /// Uses the current culture's short date pattern followed by hour and minute without
        /// zero-padding, so a time of 9:05 is written as "9:5".
        /// </summary>
        public static string ToFilterDateTimeString(DateTime dt) {
            using (LogManager.GetTracer(Logger)) {
                string res = dt.ToShortDateString() + " " + dt.Hour + ":" + dt.Minute;
                return res;
            }
        }
        /// <summary>
        /// filename must not be null, because there is no null check here. Each listed character,
        /// including dots, hyphens, CR and LF, is mapped to '_', so a file extension's dot is
        /// replaced as well.
        /// </summary>
        public static string UmwandlungFuerDateisystem(string filename) {
            using (LogManager.GetTracer(Logger)) {
                string original = filename;

                filename = filename.Replace(' ', '_');
                filename = filename.Replace('!', '_');
                filename = filename.Replace(':', '_');
                filename = filename.Replace('\\', '_');
                filename = filename.Replace('/', '_');
                filename = filename.Replace('?', '_');
                filename = filename.Replace('~', '_');
                filename = filename.Replace('+', '_');
                filename = filename.Replace('>', '_');
                filename = filename.Replace('<', '_');
                filename = filename.Replace('|', '_');
                filename = filename.Replace('.', '_');
                filename = filename.Replace('-', '_');
                filename = filename.Replace("\"", "_");
                filename = filename.Replace("\r", "_");
                filename = filename.Replace("\n", "_");
                filename = filename.Replace('´', '_');
                filename = filename.Replace('`', '_');
                filename = filename.Replace('\'', '_');

                // A single non-overlapping pass: "a - b.txt" becomes "a___b_txt" above and
                // "a__b_txt" here, because "___" shrinks only to "__".
                filename = filename.Replace("__", "_");

                Logger.InfoFormat("Filename {0} was converted to {1}", original, filename);

                return filename;
            }
        }

        /// <summary>
        /// Only the exact Environment.NewLine sequence is replaced; on Windows that is CR LF, so a
        /// lone LF stays. Umlauts are replaced next, then ß and non-breaking spaces; null yields an
        /// empty string and is still logged.
        /// </summary>
        public static string EntferneUmlauteUndSonderzeichenUndNewlines(string msg) {
            using (LogManager.GetTracer(Logger)) {
                string res = "";

                if (msg != null) {
                    res = msg.Replace(Environment.NewLine, @"\n");
                    res = EntferneUmlaute(res);
                    res = EntferneSonderzeichen(res);
                }
                Logger.InfoFormat("String {0} was converted to {1}", msg, res);
                return res;
            }
        }

        /// <summary>
        /// Same steps as the method above but leaves umlauts unchanged.
        /// </summary>
        public static string EntferneSonderzeichenUndNewlines(string msg) {
            using (LogManager.GetTracer(Logger)) {
                string res = "";

                if (msg != null) {
                    res = msg.Replace(Environment.NewLine, @"\n");
                    res = EntferneSonderzeichen(res);
                }
                Logger.InfoFormat("String {0} was converted to {1}", msg, res);
                return res;
            }
        }


        public static string EntferneUmlaute(string msg) {
            using (LogManager.GetTracer(Logger)) {
                string res = "";

                if (msg != null) {
                    // Non-breaking spaces (U+00A0) are deleted, not turned into normal spaces, so
                    // the words they joined run together.
                    res = msg.Replace("\xa0", "");
                    res = res.Replace("\xA0", "");
                    // Only ä, ö, ü and their capitals are transliterated here; ß is handled by
                    // EntferneSonderzeichen.
                    res = res.Replace("ä", "ae");
                    res = res.Replace("Ä", "Ae");

                    res = res.Replace("ö", "oe");
                    res = res.Replace("Ö", "Oe");

                    res = res.Replace("Ü", "Ue");
                    res = res.Replace("ü", "ue");
                }
                Logger.InfoFormat("String {0} was converted to {1}", msg, res);
                return res;
            }
        }

        public static string EntferneSonderzeichen(string msg) {
            using (LogManager.GetTracer(Logger)) {
                string res = "";

                if (msg != null) {
                    //goesser Zwischenraum
                    res = msg.Replace("\xa0", "");
                    res = res.Replace("\xA0", "");
                    // Apart from deleting U+00A0, turning ß into "ss" is the only change this
                    // method makes.
                    res = res.Replace("ß", "ss");

                }
                Logger.InfoFormat("String {0} was converted to {1}", msg, res);
                return res;
            }
        }

        /// <summary>
        /// Returns an error text instead of throwing when format is null or empty or when
        /// string.Format fails. For example, "{1}" with one parameter raises a FormatException, and
        /// its message ends up in the returned string.
        /// </summary>
        public static string formatArguments(string format, params object[] parameters) {
            using (LogManager.GetTracer(Logger)) {
                string res;
                if (string.IsNullOrEmpty(format)) {
                    res = "Error: formatArguments(string format, params object[] parameters): --> format is null or empty!";
                } else {
                    try {
                        res = string.Format(format, parameters);
                    } catch (Exception ex) {
                        res = "Error: formatArguments(string format, params object[] parameters): --> throws " + ex.Message;
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Parses date text and returns null instead of throwing on any failure. The first 10
        /// characters are taken as the date, and text of 19 or more characters supplies a time;
        /// otherwise the time is midnight. It tries German, then US culture parsing. Only if both
        /// throw does it split the date by a detected separator and order the parts by whether the
        /// first part has four characters.
        /// </summary>
        public static DateTime? UmwandelnZuDatum(string datumAlsStringIn) {
            using (LogManager.GetTracer(Logger)) {
                DateTime res = DateTime.MinValue;

                if (!string.IsNullOrEmpty(datumAlsStringIn)) {
                    // Shorter text cannot hold a full date such as dd.MM.yyyy, so it is rejected
                    // here.
                    if (datumAlsStringIn.Length < 10) {
                        Logger.Warn("Das angegebene Datum ist nicht korrekt (weniger als 10 Zeigen): " + datumAlsStringIn);
                        return null;
                    }
                    string Datum = datumAlsStringIn.Substring(0, 10);
                    string Zeit = "00:00:00";
                    bool ZeitAngegeben = false;

                    if (datumAlsStringIn.Length >= 19) {
                        // Index 10 is skipped as the separator between date and time, so
                        // yyyy-MM-ddTHH:mm:ss yields Zeit = HH:mm:ss. Anything after position 18,
                        // such as fractions or a zone, is dropped.
                        Zeit = datumAlsStringIn.Substring(11, 8);
                        ZeitAngegeben = true;
                    }

                    bool Erfolg = false;
                    DateTimeFormatInfo dtfi;
                    char trennzeichen;

                    try {
                        //Versuch 1
                        dtfi = new CultureInfo("de-DE", true).DateTimeFormat;
                        // If the German parse succeeds its result is kept and en-US is never
                        // tried, so when both numbers are 12 or less the day-first reading wins.
                        res = Convert.ToDateTime(Datum + " " + Zeit, dtfi);
                        Erfolg = true;
                    } catch (Exception) {
                        Logger.Debug("Es konnte nicht mit de-DE konvertiert werden: " + Datum);

                        //Versuch 2
                        try {
                            dtfi = new CultureInfo("en-US", true).DateTimeFormat;
                            // Reached only when de-DE threw; a failure here is logged at debug
                            // level and left to the manual split below.
                            res = Convert.ToDateTime(Datum + " " + Zeit, dtfi);
                            Erfolg = true;
                        } catch (Exception) {
                            Logger.Debug("Es konnte nicht mit en-US konvertiert werden: " + Datum);
                        }
                    }


                    if (!Erfolg) {
                        // Separators are tried in the order ':', '/', '.', '-', ' ', and the first
                        // one present splits the whole date. Mixed separators therefore give the
                        // wrong number of parts and a null result.
                        if (Datum.Contains(":")) {
                            trennzeichen = ':';
                            Logger.Debug("Verwende : als Trennzeichen im Datum " + Datum);
                        } else if (Datum.Contains("/")) {
                            trennzeichen = '/';
                            Logger.Debug("Verwende / als Trennzeichen im Datum " + Datum);
                        } else if (Datum.Contains(".")) {
                            trennzeichen = '.';
                            Logger.Debug("Verwende . als Trennzeichen im Datum " + Datum);
                        } else if (Datum.Contains("-")) {
                            trennzeichen = '-';
                            Logger.Debug("Verwende - als Trennzeichen im Datum " + Datum);
                        } else if (Datum.Contains(" ")) {
                            trennzeichen = ' ';
                            Logger.Debug("Verwende ' ' als Trennzeichen im Datum " + Datum);
                        } else {
                            Logger.Warn("Es wurde kein passendes Trennzeichen gefunden im Datum " + Datum);
                            return null;
                        }

                        string[] teile = Datum.Split(trennzeichen);
                        // Exactly three parts are required; for example, yyyy-MM-dd splits into
                        // parts of 4, 2 and 2 characters.
                        if (teile.Length != 3) {
                            Logger.Warn("Es wurden keine 3 Teile (Jahr,Monat,Tag) im Datum gefunden " + Datum);
                            return null;
                        }

                        int stunden = 0;
                        int minuten = 0;
                        int sekunden = 0;

                        // Time problems never reject the date. A missing separator or a wrong part
                        // count leaves all three time values at 0, and a non-number or
                        // out-of-range value resets only its own part to 0.
                        if (ZeitAngegeben) {
                            char trennzeichenZeit = ':';
                            bool gefunden = false;
                            if (Zeit.Contains(":")) {
                                trennzeichenZeit = ':';
                                Logger.Debug("Verwende : als Trennzeichen in der Uhrzeit " + Zeit);
                                gefunden = true;
                            } else if (Zeit.Contains(".")) {
                                trennzeichenZeit = '.';
                                Logger.Debug("Verwende . als Trennzeichen in der Uhrzeit " + Zeit);
                                gefunden = true;
                            } else if (Zeit.Contains("-")) {
                                trennzeichenZeit = '-';
                                Logger.Debug("Verwende - als Trennzeichen in der Uhrzeit " + Zeit);
                                gefunden = true;
                            } else {
                                Logger.Warn("Es wurde kein passendes Trennzeichen gefunden in der Uhrzeit " + Zeit);
                            }

                            if (gefunden) {
                                string[] zeitteile = Zeit.Split(trennzeichenZeit);
                                if (zeitteile.Length != 3) {
                                    Logger.Warn("Es wurden keine 3 Teile (Stunde:Minute:Sekunde) in der Uhrzeit gefunden " + Zeit);
                                } else {
                                    // a part that is no number counts as 0, like a part out of range
                                    int.TryParse(zeitteile[0], out stunden);
                                    int.TryParse(zeitteile[1], out minuten);
                                    int.TryParse(zeitteile[2], out sekunden);
                                    if (stunden < 0 || stunden > 23) {
                                        Logger.Warn("Falsche Angabe der Stunde in der Uhrzeit gefunden " + Zeit);
                                        stunden = 0;
                                    }
                                    if (minuten < 0 || minuten > 59) {
                                        Logger.Warn("Falsche Angabe der Minute in der Uhrzeit gefunden " + Zeit);
                                        minuten = 0;
                                    }
                                    if (sekunden < 0 || sekunden > 59) {
                                        Logger.Warn("Falsche Angabe der Sekunde in der Uhrzeit gefunden " + Zeit);
                                        sekunden = 0;
                                    }
                                }
                            }
                        }

                        try {
                            // A four-character first part is read as year, month, day. Otherwise
                            // the order is day, month, year, so the parts "07", "03", "yyyy" give
                            // day 7 of month 3.
                            if (teile[0].Length == 4) {
                                int jahr = int.Parse(teile[0]);
                                int monat = int.Parse(teile[1]);
                                int tag = int.Parse(teile[2]);
                                res = new DateTime(jahr, monat, tag, stunden, minuten, sekunden);
                            } else {
                                int jahr = int.Parse(teile[2]);
                                int monat = int.Parse(teile[1]);
                                int tag = int.Parse(teile[0]);
                                res = new DateTime(jahr, monat, tag, stunden, minuten, sekunden);
                            }
                        } catch (Exception) {
                            Logger.Warn("Konnte die Zeichenfolge '" + datumAlsStringIn + "' nicht in ein Datum umwandeln.");
                            return null;
                        }
                    }

                    // A result equal to DateTime.MinValue, that is year 1, month 1, day 1 at
                    // midnight, is reported as a failure rather than returned.
                    if (res <= DateTime.MinValue || res >= DateTime.MaxValue) {
                        Logger.Warn("Konnte die Zeichenfolge '" + datumAlsStringIn + "' nicht in ein Datum umwandeln.");
                        return null;
                    }
                    return res;
                }
                // Null or empty input falls through to this warning and null.
                Logger.Warn("Konnte die Zeichenfolge '" + datumAlsStringIn + "' nicht in ein Datum umwandeln.");
                return null;
            }
        }



    }
}
