/// <summary>
/// Gangster weapon kind, set as gtType on each gangster template.
/// </summary>
public enum GType {
	GTAK47,
	GTM4
}
