/* Stands in for Timberline's native DictionaryUpdater.dll, which PatchEngine.exe (002) deploys into the
   Shared Directory and calls for its dictionary stage (built with gcc by PatchEngine.csproj and embedded
   under the four resource names Initialize deploys; Mono loads it from the Shared Directory when
   LD_LIBRARY_PATH names that folder, where Windows searches the PATH).
   UpdateDictionaryFiles takes the original dictionaries (*.dct) the stage copied to Accounting/Wininst under
   the registry's "Application Data Directory" (HKLM\Software\Timberline\General, Mono's file-backed registry
   under $MONO_REGISTRY_PATH) and writes a line for each into the machine's machine.log ($SPARROW_MACHINE,
   else Machine beside the installer, the first .exe of the command line); 0 when there are none. */
#include <dirent.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

short UpdateDictionaryFiles(void)
{
	char buf[8192], wininst[4096], log[4096], *v, *a;
	const char *reg = getenv("MONO_REGISTRY_PATH"), *machine = getenv("SPARROW_MACHINE");
	FILE *f;
	size_t n;
	struct dirent *e;
	DIR *d;
	short count = 0;

	snprintf(log, sizeof log, "%s/LocalMachine/software/timberline/general/values.xml", reg ? reg : "/etc/mono/registry");
	if (!(f = fopen(log, "r")))
		return 0;
	buf[fread(buf, 1, sizeof buf - 1, f)] = 0;
	fclose(f);
	if (!(v = strstr(buf, "name=\"Application Data Directory\"")) || !(v = strchr(v, '>')))
		return 0;
	snprintf(wininst, sizeof wininst, "%.*s/Accounting/Wininst", (int)strcspn(v + 1, "<"), v + 1);
	if (machine && *machine)
		snprintf(log, sizeof log, "%s/machine.log", machine);
	else if ((f = fopen("/proc/self/cmdline", "r"))) {
		buf[n = fread(buf, 1, sizeof buf - 1, f)] = 0;
		fclose(f);
		for (a = buf; a < buf + n && !(strlen(a) > 4 && !strcmp(a + strlen(a) - 4, ".exe")); a += strlen(a) + 1)
			;
		snprintf(log, sizeof log, "%s/Machine/machine.log", a < buf + n ? dirname(a) : ".");
	}
	if (!(d = opendir(wininst)))
		return 0;
	while ((e = readdir(d)))
		if (strlen(e->d_name) > 4 && !strcasecmp(e->d_name + strlen(e->d_name) - 4, ".dct") && (f = fopen(log, "a"))) {
			time_t now = time(NULL);
			strftime(buf, sizeof buf, "%Y-%m-%dT%H:%M:%S", localtime(&now));
			fprintf(f, "%s  dictionary %s updated from %s/%s\n", buf, e->d_name, wininst, e->d_name);
			fclose(f);
			count++;
		}
	closedir(d);
	return count;
}
