/*
 * Track metadata field names, numbered zero through seven in declared order.
 */
namespace RVDefs
{
	public enum MetaDataFields
	{
		PlaylistName,
		ChannelName,
		ChannelNumber,
		Genre,
		ArtistName,
		ComposerName,
		AlbumName,
		SongName
	};
}
