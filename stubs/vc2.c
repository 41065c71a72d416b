/* Stand-in for the licence library vc2. f2 tells whether this copy is unregistered: it always
   answers 1, unregistered, so the trial runs; nothing passes it. */
int f2(void)
{
	return 1;
}
