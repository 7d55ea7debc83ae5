/*
 * Holds the single-letter string constants used as gender codes.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	public class Genders
	{
		public const string MALE = "M";
		public const string FEMALE = "F";
	}
}
