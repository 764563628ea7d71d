public class gameComplete {
	// Set when a level reaches its count of destroyed targets.
	public static bool compl;
}
