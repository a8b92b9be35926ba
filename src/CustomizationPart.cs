public enum CustomizationPart
{
	head, Helmet
}
