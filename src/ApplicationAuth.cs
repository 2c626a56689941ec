namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// How users are authenticated: the default, or by the LDAP, IWA or CAC configuration.
  /// </summary>
  public enum ApplicationAuth {
    Default,
    LDAP,
    IWA,
    CAC
  }
}
