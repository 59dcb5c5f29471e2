# The one source of the ELF files in this folder, which the tests read. CI does not rebuild them;
# to make them anew, run here:
#   as --64 -o sample64.o sample.s && ld -z noexecstack -o sample64 sample64.o
#   as --32 -o sample32.o sample.s && ld -m elf_i386 -o sample32 sample32.o && rm sample32.o
#   powerpc-linux-gnu-as -a32 -o sampleppc.o sample.s && powerpc-linux-gnu-ld -o sampleppc sampleppc.o && rm sampleppc.o
#   strip --strip-all --remove-section=.note.single --remove-section=.note.empty -o sample64-stripped sample64
# It holds only data directives, so that every assembler above takes it.

        .text
        .globl _start
        .type _start, @function
_start:
        .long 0x11223344
        .size _start, 4
        .type local_code, @function
local_code:
        .long 0x55667788
        .size local_code, 4

        .data
        .globl counter
        .type counter, @object
counter:
        .long 42
        .size counter, 4
        .type local_data, @object
local_data:
        .long 7
        .size local_data, 4

# One 20-byte note: name "GNU" and a 4-byte descriptor
        .section .note.single, "a", @note
        .long 4
        .long 4
        .long 1
        .asciz "GNU"
        .byte 0xde, 0xad, 0xbe, 0xef

# One note with an empty descriptor
        .section .note.empty, "a", @note
        .long 4
        .long 0
        .long 2
        .asciz "abc"
