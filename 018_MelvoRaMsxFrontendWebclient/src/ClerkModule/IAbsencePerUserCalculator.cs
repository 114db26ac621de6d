namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {


/// <summary>
/// Calculate the max number of absences a user may set
/// </summary>
public interface IAbsencePerUserCalculator {

  /// <summary>
  /// Upper limit of absences a single user may hold.
  /// </summary>
  long MaxAbsencePerUser();
}

}
