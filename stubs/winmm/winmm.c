/*
 * Stand-in for the optical drive that Utility22 drives (there is none here), built as libwinmm.so
 * beside Utility22.exe, where Mono looks for [DllImport("winmm.dll")].
 *  - the tray: mciSendStringA writes the MCI command it is given to standard error and succeeds.
 *  - the disc: loaded with LD_PRELOAD, statfs reports ISO 9660 for the mount point named by
 *    UTILITY22_CDROM, so that Mono's DriveInfo calls that mount a CDRom drive. The disc itself is
 *    a folder bind-mounted there; swapping discs is replacing what that folder holds.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/vfs.h>

#define ISO9660_MAGIC 0x9660

int mciSendStringA(const char *command, char *returnString, int returnLength, void *callback)
{
	fprintf(stderr, "%s\n", command);
	return 0;
}

static int isDisc(const char *path)
{
	const char *mountPoint = getenv("UTILITY22_CDROM");
	return mountPoint != NULL && path != NULL && strcmp(path, mountPoint) == 0;
}

int statfs(const char *path, struct statfs *buf)
{
	int (*realStatfs)(const char *, struct statfs *) = dlsym(RTLD_NEXT, "statfs");
	int result = realStatfs(path, buf);
	if (result == 0 && isDisc(path))
		buf->f_type = ISO9660_MAGIC;
	return result;
}

int statfs64(const char *path, struct statfs64 *buf)
{
	int (*realStatfs64)(const char *, struct statfs64 *) = dlsym(RTLD_NEXT, "statfs64");
	int result = realStatfs64(path, buf);
	if (result == 0 && isDisc(path))
		buf->f_type = ISO9660_MAGIC;
	return result;
}
