/*
 * Stand-in for coredll.dll, the system library of a Windows Mobile device (built as libcoredll.so
 * and libCoreDll.so for Mono's DllImport). "UIO1:" is the NDISUIO driver with two adapters: PPTP1,
 * which the program ignores, and the Wi-Fi adapter TIACXWLN1, present while the access-point file
 * exists. The file (env WIFIFOFUM_APS, default stubs/aps.txt) is read again on every
 * OID_802_11_BSSID_LIST query: one access point a line, "MAC,SSID,RSSI,channel,privacy,mode",
 * e.g. "00:1a:2b:3c:4d:5e,Cafe Free,-61,6,None,Infrastructure"; blank and '#' lines are skipped.
 * SystemParametersInfo(0x101) gives the platform name of env WIFIFOFUM_PLATFORM (default
 * "PocketPC"). The adapter starts joined to the SSID of env WIFIFOFUM_SSID (none when unset).
 * Sounds, power requests, OID sets and CloseHandle print one line to stderr.
 * Failures set errno to the Win32 error code: Mono's SetLastError reads errno after the call.
 * Strings arrive as UTF-8 (DllImports without CharSet); device names in OID records are UTF-16.
 */
#include <errno.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_FILE_NOT_FOUND		2
#define ERROR_INVALID_HANDLE		6
#define ERROR_NOT_SUPPORTED			50
#define ERROR_INVALID_PARAMETER		87
#define ERROR_INSUFFICIENT_BUFFER	122
#define ERROR_NO_MORE_ITEMS			259

#define IOCTL_NDISUIO_QUERY_OID_VALUE	0x120804
#define IOCTL_NDISUIO_QUERY_BINDING		0x12080C
#define IOCTL_NDISUIO_SET_OID_VALUE		0x120814

#define OID_802_11_SSID			0x0D010102
#define OID_802_11_BSSID_LIST	0x0D010217

#define UIO_HANDLE ((void *) (intptr_t) 0x55494F31)
#define INVALID_HANDLE_VALUE ((void *) (intptr_t) -1)
#define WIFI_ADAPTER "TIACXWLN1"

/* NDISUIO_QUERY_OID / NDISUIO_SET_OID: the data starts at Data (offset 16 with 8-byte pointers) */
typedef struct {
	uint32_t Oid;
	uint16_t *ptcDeviceName;
	uint32_t Data;
} NDISUIO_OID;

typedef struct {
	uint32_t BindingIndex;
	uint32_t DeviceNameOffset;
	uint32_t DeviceNameLength;
	uint32_t DeviceDescrOffset;
	uint32_t DeviceDescrLength;
} NDISUIO_QUERY_BINDING;

typedef struct {
	uint32_t SsidLength;
	uint8_t Ssid[32];
} NDIS_802_11_SSID;

/* NDIS_WLAN_BSSID, 104 bytes */
typedef struct {
	uint32_t Length;
	uint8_t MacAddress[6];
	uint8_t Reserved[2];
	NDIS_802_11_SSID Ssid;
	uint32_t Privacy;
	int32_t Rssi;
	uint32_t NetworkTypeInUse;
	uint32_t ConfigLength, BeaconPeriod, ATIMWindow, DSConfig, FHConfig[4];
	uint32_t InfrastructureMode;
	uint8_t SupportedRates[8];
} NDIS_WLAN_BSSID;

static int uio_open;
static NDIS_802_11_SSID ssid;

/* the network the adapter is joined to when the library loads */
static void __attribute__((constructor)) join_own_network(void)
{
	const char *s = getenv("WIFIFOFUM_SSID");
	if (!s)
		return;
	ssid.SsidLength = strlen(s) > 32 ? 32 : strlen(s);
	memcpy(ssid.Ssid, s, ssid.SsidLength);
}

static int fail(int code)
{
	errno = code;
	return 0;
}

static const char *aps_path(void)
{
	const char *p = getenv("WIFIFOFUM_APS");
	return p && *p ? p : "stubs/aps.txt";
}

static int wifi_present(void)
{
	FILE *f = fopen(aps_path(), "r");
	if (!f)
		return 0;
	fclose(f);
	return 1;
}

/* the UTF-16 name of an OID record names the Wi-Fi adapter */
static int is_wifi(const uint16_t *name)
{
	size_t i;
	if (!name || !wifi_present())
		return 0;
	for (i = 0; i <= strlen(WIFI_ADAPTER); i++)
		if (name[i] != (uint16_t) (unsigned char) WIFI_ADAPTER[i])
			return 0;
	return 1;
}

static char *trim(char *s)
{
	char *e;
	while (*s == ' ' || *s == '\t')
		s++;
	e = s + strlen(s);
	while (e > s && strchr(" \t\r\n", e[-1]))
		*--e = 0;
	return s;
}

/* one line of the access-point file into b; the SSID is all between the first and the last 4 commas */
static int parse_ap(char *line, NDIS_WLAN_BSSID *b)
{
	char *f[6], *c;
	unsigned m[6];
	int i, ch;
	f[0] = line;
	if (!(c = strchr(line, ',')))
		return 0;
	*c = 0;
	f[1] = c + 1;
	for (i = 5; i >= 2; i--) {
		if (!(c = strrchr(f[1], ',')))
			return 0;
		*c = 0;
		f[i] = c + 1;
	}
	for (i = 0; i < 6; i++)
		f[i] = trim(f[i]);
	if (sscanf(f[0], "%x:%x:%x:%x:%x:%x", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) != 6 || strlen(f[1]) > 32)
		return 0;
	ch = atoi(f[3]);
	if (ch < 1 || ch > 14)
		return 0;
	memset(b, 0, sizeof(*b));
	b->Length = sizeof(*b);
	for (i = 0; i < 6; i++)
		b->MacAddress[i] = (uint8_t) m[i];
	b->Ssid.SsidLength = strlen(f[1]);
	memcpy(b->Ssid.Ssid, f[1], b->Ssid.SsidLength);
	b->Privacy = strcasecmp(f[4], "WEP") == 0;
	b->Rssi = atoi(f[2]);
	b->NetworkTypeInUse = 1;	/* Ndis802_11DS */
	b->ConfigLength = 32;
	b->BeaconPeriod = 100;
	b->DSConfig = (ch == 14 ? 2484 : 2407 + 5 * ch) * 1000;	/* kHz */
	b->InfrastructureMode = strcasecmp(f[5], "AdHoc") != 0;	/* 0 IBSS, 1 Infrastructure */
	memcpy(b->SupportedRates, "\x82\x84\x8b\x96\x0c\x12\x18\x24", 8);
	return 1;
}

/* NDIS_802_11_BSSID_LIST into out: the number of items, then the items */
static int bssid_list(uint8_t *out, int size, int *used)
{
	char line[512];
	int n = 0, no = 0;
	NDIS_WLAN_BSSID b;
	FILE *f = fopen(aps_path(), "r");
	if (!f)
		return fail(ERROR_FILE_NOT_FOUND);
	if (size < 4) {
		fclose(f);
		return fail(ERROR_INSUFFICIENT_BUFFER);
	}
	while (fgets(line, sizeof(line), f)) {
		char *s = trim(line);
		no++;
		if (!*s || *s == '#')
			continue;
		if (!parse_ap(s, &b)) {
			fprintf(stderr, "coredll: %s line %d skipped\n", aps_path(), no);
			continue;
		}
		if (4 + (n + 1) * (int) sizeof(b) > size) {
			fclose(f);
			return fail(ERROR_INSUFFICIENT_BUFFER);
		}
		memcpy(out + 4 + n * sizeof(b), &b, sizeof(b));
		n++;
	}
	fclose(f);
	memcpy(out, &n, 4);
	*used = 4 + n * sizeof(b);
	return 1;
}

static const char *oid_name(uint32_t oid)
{
	switch (oid) {
	case 0x0D010102: return "OID_802_11_SSID";
	case 0x0D010205: return "OID_802_11_TX_POWER_LEVEL";
	case 0x0D010108: return "OID_802_11_INFRASTRUCTURE_MODE";
	case 0x0D010115: return "OID_802_11_DISASSOCIATE";
	case 0x0D010118: return "OID_802_11_AUTHENTICATION_MODE";
	case 0x0D01011A: return "OID_802_11_BSSID_LIST_SCAN";
	default: return "OID";
	}
}

static int query_binding(NDISUIO_QUERY_BINDING *in, uint8_t *out, int size, int *returned)
{
	const char *names[] = { "PPTP1", WIFI_ADAPTER };
	NDISUIO_QUERY_BINDING *b = (NDISUIO_QUERY_BINDING *) out;
	uint32_t index = in->BindingIndex;
	size_t i, len;
	uint16_t *name;
	if (index >= (wifi_present() ? 2u : 1u))
		return fail(ERROR_NO_MORE_ITEMS);
	len = strlen(names[index]) + 1;
	if ((size_t) size < sizeof(*b) + len * 2)
		return fail(ERROR_INSUFFICIENT_BUFFER);
	memset(b, 0, sizeof(*b));
	b->BindingIndex = index;
	b->DeviceNameOffset = sizeof(*b);
	b->DeviceNameLength = len * 2;
	name = (uint16_t *) (out + sizeof(*b));
	for (i = 0; i < len; i++)
		name[i] = (unsigned char) names[index][i];
	*returned = sizeof(*b) + len * 2;
	return 1;
}

int DeviceIoControl(void *h, int code, void *in, int insize, void *out, int outsize, int *returned, void *overlapped)
{
	NDISUIO_OID *rec = in;
	int data = offsetof(NDISUIO_OID, Data), used = 0;
	*returned = 0;
	if (h != UIO_HANDLE || !uio_open)
		return fail(ERROR_INVALID_HANDLE);
	switch (code) {
	case IOCTL_NDISUIO_QUERY_BINDING:
		if (!in || insize < (int) sizeof(NDISUIO_QUERY_BINDING) || !out)
			return fail(ERROR_INVALID_PARAMETER);
		return query_binding(in, out, outsize, returned);
	case IOCTL_NDISUIO_QUERY_OID_VALUE:
		if (!in || insize < data || !out || outsize < data)
			return fail(ERROR_INVALID_PARAMETER);
		if (!is_wifi(rec->ptcDeviceName))
			return fail(ERROR_FILE_NOT_FOUND);
		if (rec->Oid == OID_802_11_SSID) {
			if (outsize < data + (int) sizeof(ssid))
				return fail(ERROR_INSUFFICIENT_BUFFER);
			memcpy((uint8_t *) out + data, &ssid, sizeof(ssid));
			used = sizeof(ssid);
		} else if (rec->Oid == OID_802_11_BSSID_LIST) {
			if (!bssid_list((uint8_t *) out + data, outsize - data, &used))
				return 0;
		} else
			return fail(ERROR_NOT_SUPPORTED);
		*returned = data + used;
		return 1;
	case IOCTL_NDISUIO_SET_OID_VALUE:
		if (!in || insize < data)
			return fail(ERROR_INVALID_PARAMETER);
		if (!is_wifi(rec->ptcDeviceName))
			return fail(ERROR_FILE_NOT_FOUND);
		if (rec->Oid == OID_802_11_SSID) {
			NDIS_802_11_SSID *s = (NDIS_802_11_SSID *) ((uint8_t *) in + data);
			if (insize < data + 4 || s->SsidLength > 32)
				return fail(ERROR_INVALID_PARAMETER);
			memcpy(&ssid, s, sizeof(ssid));
			fprintf(stderr, "coredll: SET_OID %s %.*s\n", oid_name(rec->Oid), (int) ssid.SsidLength, (char *) ssid.Ssid);
		} else
			fprintf(stderr, "coredll: SET_OID %s 0x%08X data %u\n", oid_name(rec->Oid), rec->Oid, rec->Data);
		return 1;
	}
	return fail(ERROR_NOT_SUPPORTED);
}

void *CreateFile(const char *name, uint32_t access, uint32_t share, uint32_t security, uint32_t disposition, uint32_t flags, int template)
{
	if (!name || strcmp(name, "UIO1:") != 0) {
		errno = ERROR_FILE_NOT_FOUND;
		return INVALID_HANDLE_VALUE;
	}
	uio_open = 1;
	return UIO_HANDLE;
}

int CloseHandle(void *h)
{
	fprintf(stderr, "coredll: CloseHandle %s\n", h == UIO_HANDLE && uio_open ? "UIO1:" : "(not open)");
	if (h != UIO_HANDLE || !uio_open)
		return fail(ERROR_INVALID_HANDLE);
	uio_open = 0;
	return 1;
}

int FormatMessage(int flags, const char *source, int code, int language, char *buffer, int size, void *arguments)
{
	char text[64];
	const char *t;
	switch (code) {
	case ERROR_FILE_NOT_FOUND: t = "The system cannot find the file specified."; break;
	case ERROR_INVALID_HANDLE: t = "The handle is invalid."; break;
	case ERROR_NOT_SUPPORTED: t = "The request is not supported."; break;
	case ERROR_INVALID_PARAMETER: t = "The parameter is incorrect."; break;
	case ERROR_INSUFFICIENT_BUFFER: t = "The data area passed to a system call is too small."; break;
	case ERROR_NO_MORE_ITEMS: t = "No more data is available."; break;
	default: snprintf(text, sizeof(text), "Error %d.", code); t = text;
	}
	if (!buffer || size <= (int) strlen(t))
		return fail(ERROR_INSUFFICIENT_BUFFER);
	strcpy(buffer, t);
	return strlen(t);
}

int PlaySound(const char *sound, void *module, int flags)
{
	fprintf(stderr, "coredll: PlaySound %s\n", sound ? sound : "(none)");
	return 1;
}

void SystemIdleTimerReset(void)
{
	fprintf(stderr, "coredll: SystemIdleTimerReset\n");
}

int DevicePowerNotify(const char *name, int state, int flags)
{
	fprintf(stderr, "coredll: DevicePowerNotify %s D%d\n", name, state);
	return 0;
}

int SetDevicePower(const char *name, int flags, int state)
{
	fprintf(stderr, "coredll: SetDevicePower %s D%d\n", name, state);
	return 0;
}

int SystemParametersInfo(int action, int size, void *buffer, int winini)
{
	const char *p = getenv("WIFIFOFUM_PLATFORM");
	uint16_t *out = buffer;
	size_t i, len;
	if (action != 0x101)	/* SPI_GETPLATFORMTYPE */
		return fail(ERROR_INVALID_PARAMETER);
	if (!p || !*p)
		p = "PocketPC";
	len = strlen(p) + 1;
	if (!buffer || (size_t) size < len * 2)
		return fail(ERROR_INSUFFICIENT_BUFFER);
	for (i = 0; i < len; i++)
		out[i] = (unsigned char) p[i];
	return 1;
}
