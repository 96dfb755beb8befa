/*
 * Stand-in for NetUserEnum, NetGetDCName and NetApiBufferFree of the Windows netapi32 library, which
 * Mono on Linux lacks: lists the login accounts of this machine (the users of /etc/passwd with a login
 * shell) as USER_INFO_0 records (level 0), each holding a pointer to the UTF-16 account name. This
 * machine belongs to no Windows domain, so no domain controller is ever found.
 */
#include <pwd.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

#define NERR_Success 0
#define ERROR_INVALID_LEVEL 124
#define NERR_DCNotFound 2453

/* Whether the account can log in. */
static int is_login_account(const struct passwd *pw)
{
	const char *shell = pw->pw_shell ? pw->pw_shell : "";
	return *shell && !strstr(shell, "nologin") && !strstr(shell, "/false") && !strstr(shell, "/sync");
}

unsigned int NetUserEnum(const wchar16 *servername, unsigned int level, unsigned int filter, void **bufptr,
			 unsigned int prefmaxlen, unsigned int *entriesread, unsigned int *totalentries,
			 unsigned int *resume_handle)
{
	(void)servername;
	(void)filter;
	(void)prefmaxlen;
	if (level != 0)
		return ERROR_INVALID_LEVEL;
	unsigned int count = 0;
	size_t chars = 0;
	struct passwd *pw;
	setpwent();
	while ((pw = getpwent()) != NULL)
		if (is_login_account(pw)) {
			count++;
			chars += strlen(pw->pw_name) + 1;
		}
	/* one block: the records, then the names */
	wchar16 **records = malloc(sizeof(wchar16 *) * (count + 1) + sizeof(wchar16) * (chars + 1));
	wchar16 *names = (wchar16 *)(records + count + 1);
	unsigned int i = 0;
	setpwent();
	while ((pw = getpwent()) != NULL && i < count)
		if (is_login_account(pw)) {
			records[i++] = names;
			for (const char *c = pw->pw_name; *c; c++)
				*names++ = (unsigned char)*c;
			*names++ = 0;
		}
	endpwent();
	*bufptr = records;
	*entriesread = *totalentries = i;
	if (resume_handle)
		*resume_handle = 0;
	return NERR_Success;
}

unsigned int NetGetDCName(const wchar16 *servername, const wchar16 *domainname, void **bufptr)
{
	(void)servername;
	(void)domainname;
	*bufptr = NULL;
	return NERR_DCNotFound;
}

unsigned int NetApiBufferFree(void *buffer)
{
	free(buffer);
	return NERR_Success;
}
