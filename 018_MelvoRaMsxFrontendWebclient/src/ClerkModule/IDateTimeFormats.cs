/*
 * Exposes three format strings: date, date-time and time.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

public interface IDateTimeFormats {
  string DateFormat { get; }
  string DateTimeFormat { get; }
  string TimeFormat { get; }
}


}
