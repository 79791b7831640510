/*
 * Normalises identifiers met while a ZenraNixFunctionsVisitor walks a formula. The constructor
 * subscribes to the visitor's IdentifierEvent, and the handler rewrites the event args in place.
 * Single-letter price names become full names, full names and names beginning with EMO. pass
 * through, and anything else is marked as an error on the args.
 */
using Common;
using System;

using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.CustomIndicatorStrategy.Maps
{
    public class IdentifiersMap
    {
        public IdentifiersMap(ZenraNixFunctionsVisitor visitor)
        {
            visitor.IdentifierEvent += new EventHandler<IdentifierEventArgs>(mapper_IdentifierEvent);
        }

        private void mapper_IdentifierEvent(object sender, IdentifierEventArgs e)
        {
            // Matching is case-sensitive, so a lowercase c falls to the default branch and is
            // rejected.
            switch (e.IdentifierName)
            {
                case "C":
                    e.IdentifierName = "CLOSE";
                    e.HasChanged     = true;
                    break;
                case "O":
                    e.IdentifierName = "OPEN";
                    e.HasChanged     = true;
                    break;
                case "H":
                    e.IdentifierName = "HIGH";
                    e.HasChanged     = true;
                    break;
                case "L":
                    e.IdentifierName = "LOW";
                    e.HasChanged     = true;
                    break;
                case "V":
                    e.IdentifierName = "VOLUME";
                    e.HasChanged     = true;
                    break;
                case "FACTOR":
                    // FACTOR is replaced by the literal text 1,0 and flagged as changed, like the
                    // aliases.
                    e.IdentifierName = "1,0";
                    e.HasChanged     = true;
                    break;
                case "CLOSE":
                case "OPEN":
                case "HIGH":
                case "LOW":
                case "VOLUME":
                    // Full names are accepted unchanged, and HasChanged is left as the caller set
                    // it.
                    break;
                default:
                    // Only this prefix check ignores case, so emo.X is accepted unchanged, while
                    // an unknown name such as X is rejected and stored in
                    // UnSupportedIdentifierName.
                    if (!e.IdentifierName.ToUpper().StartsWith("EMO."))
                    {
                        e.HasErrors = true;
                        e.Errors.Add(string.Format("Identifier '{0}' not supported", e.IdentifierName));
                        e.UnSupportedIdentifierName = e.IdentifierName;
                    }
                    break;
            }
        }
    }
}
